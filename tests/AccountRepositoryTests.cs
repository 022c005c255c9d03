/*
 * Tests AccountRepository against the fresh database of DatabaseTest: sign-in data, profile and
 * contact loading, partial profile updates, member search, org overviews, RSS addresses and game
 * maps. Each test seeds rows through AddUser or the context directly, then checks the repository's
 * results. The numbers rely on ids starting at 1 in the empty database.
 */
using System;
using System.Linq;
using RenneDor.Ezsocio.DataEntities;
using RenneDor.Ezsocio.DataProvider;
using RenneDor.Ezsocio.DataProvider.Enumeration;
using Xunit;

namespace RenneDor.Ezsocio.Tests
{
    public class AccountRepositoryTests : DatabaseTest
    {
        private readonly AccountRepository accounts;

        public AccountRepositoryTests()
        {
            accounts = new AccountRepository(db);
        }

        [Fact]
        public void RegisterAndSignIn()
        {
            User user = AddUser("li");
            Assert.Equal(1, accounts.GetCountByEmail("li@example.org"));
            // Changing the password works only for a known email; an unknown one returns false.
            Assert.True(accounts.ChangePassword("li@example.org", "new"));
            Assert.False(accounts.ChangePassword("nobody@example.org", "new"));
            accounts.UpdateOnline(user.Id, true);
            accounts.UpdateLastLoginDate(user.Id);
            accounts.SaveAvatar(user.Id);
            // Load.Delay is enough here because only scalar columns of the user are checked.
            User read = accounts.GetSingleByEmail("li@example.org", Load.Delay);
            Assert.Equal("new", read.Password);
            Assert.True(read.Online && read.HasAvatar && read.LastLoginDate.HasValue);
            Assert.Equal("li", accounts.GetTrueNameByUserId(user.Id));
        }

        [Fact]
        public void ProfileAndContactWithLoad()
        {
            int id = AddUser("li").Id;
            // Creates the default profile and contact. The next line shows that the contact starts
            // with the user's email.
            accounts.UppdateDefaultProfileAndContact_Userid(id);
            Assert.Equal("li@example.org", accounts.GetContact(id).Email);
            Assert.True(accounts.UpdateProfile(new Profile { UserId = id, Hometown = "杭州", CkHometown = true }));
            Assert.True(accounts.UpdateContact(new Contact { UserId = id, QQ = "10001" }));
            // There is no contact row for id + 1, so the update reports false.
            Assert.False(accounts.UpdateContact(new Contact { UserId = id + 1 }));
            User normal = accounts.GetSingleById(id, Load.Normal);
            Assert.Equal("杭州", normal.Profile.Hometown);
            Assert.Equal("10001", normal.Contact.QQ);
            // Load.Delay leaves the Profile navigation unloaded, while Load.Normal fills both
            // Profile and Contact.
            Assert.Null(accounts.GetSingleById(id, Load.Delay).Profile);
        }

        [Fact]
        public void UpdateBaseInfoKeepsFlagsGivenAsNull()
        {
            int id = AddUser("li").Id;
            // A local helper passes null for every other field and derives the constellation check
            // flag from whether a constellation is given.
            string Update(string gender, bool? ckGender, bool ckBirthday, string constellation) => accounts.UpdateBaseInfo(id, gender, ckGender, DateTime.Today, ckBirthday, constellation, constellation != null, null, null, null, null, null, null, null, null, null, null, null, null, null, null);
            // Before any profile exists, the update returns the not-found message.
            Assert.Equal("用户资料不存在", Update("男", true, true, null));
            accounts.UppdateDefaultProfileAndContact_Userid(id);
            Update("男", true, true, null);
            // A null ckGender must keep the CkGender true set by the call before. ckBirthday false
            // clears its flag, and a non-null constellation sets CkConstellation.
            Assert.Equal("更新成功", Update("女", null, false, "狮子座"));
            Profile profile = accounts.GetProfileInfo(id);
            Assert.Equal("女", profile.Gender);
            Assert.True(profile.CkGender && profile.CkConstellation);
            Assert.False(profile.CkBirthday);
        }

        [Fact]
        public void MemberSearchCountsWhatItPages()
        {
            foreach (string name in new[] { "wang1", "wang2", "wang3", "zhao" })
            {
                // Three names start with wang and only wang2 lives in 北京, so three users (wang1,
                // wang3, zhao) share 上海 and Sex 1.
                accounts.InsertUser(new User { Email = name, TrueName = name, City = name == "wang2" ? "北京" : "上海", Sex = 1 });
            }
            // Skipping one of the three wang matches leaves wang2 and wang3, so the results come
            // in insertion order.
            Assert.Equal(new[] { "wang2", "wang3" }, accounts.GetAccountsByName("wang", 1, 5).Select(u => u.TrueName));
            Assert.Equal(3, accounts.GetAccountIdsByName("wang").Count);
            Assert.Equal(3, accounts.GetAccountsByName("wang", Load.Delay).Count);
            Assert.Equal(3, accounts.GetAccountCountByBasicInfo("上海", 1));
            Assert.Equal(3, accounts.GetAccountsByBasicInfo("上海", 1, 0, 10).Count);
            // The random pick leaves out the given user. The names are sorted because the order
            // they come back in is not fixed.
            Assert.Equal(new[] { "wang2", "wang3", "zhao" }, accounts.GetRandomUser(accounts.GetAccountIdsByName("wang1").Single()).Select(u => u.TrueName).OrderBy(n => n));
        }

        [Fact]
        public void AccountOverviews()
        {
            User li = AddUser("li");
            User wu = AddUser("wu");
            // As the first org in a fresh database, it gets Id 1, which the maps below use.
            db.Orgs.Add(new Org { Name = "青龙" });
            db.SaveChanges();
            db.UserOrgMaps.AddRange(new UserOrgMap { UserId = li.Id, OrgId = 1 }, new UserOrgMap { UserId = wu.Id, OrgId = 1 });
            // Two approvals go to li. GetMessagesInfo is expected to return the later one, "new".
            db.Approves.AddRange(new Approve { ToUserId = li.Id, Content = "old" }, new Approve { ToUserId = li.Id, Content = "new" });
            db.GameRoles.Add(new GameRole { UserId = li.Id, RoleName = "刀客" });
            db.SaveChanges();
            // Only wu is online, so the org's online count is 1.
            accounts.UpdateOnline(wu.Id, true);
            Assert.Equal("青龙", accounts.SelectAllInfo().Single().Name);
            Assert.Equal("wu", accounts.GetAccountsByOrgId(1, Load.Normal)[1].User.TrueName);
            // With Load.Delay the User of each org member is not loaded.
            Assert.Null(accounts.GetAccountsByOrgId(1, Load.Delay)[1].User);
            Assert.Equal(1, accounts.GetOnlineNumByOrg(1));
            Assert.Equal("new", accounts.GetMessagesInfo(li.Id).Content);
            Assert.Equal("刀客", accounts.GetRoleNameByUserId(li.Id));
        }

        [Fact]
        public void RssAddress()
        {
            int id = AddUser("li").Id;
            AddUser("wu");
            // Only li gets an RSS address, so GetRssAddressUser must return just li.
            accounts.UpdateRssAddressByUserId(id, "http://blog.example.org/rss", "blog");
            User user = accounts.GetRssAddressUser().Single();
            Assert.Equal(id, user.Id);
            Assert.Equal("blog", user.BlogSource);
        }

        [Fact]
        public void MemberGames()
        {
            int id = AddUser("li").Id;
            db.Games.AddRange(new Game { Name = "魔兽世界" }, new Game { Name = "天龙八部" });
            db.SaveChanges();
            // The map is created for game 1 and then moved to game 2. One map row remains,
            // pointing at game 2.
            accounts.AddUserGameMapInfo(id, 1);
            accounts.UpdateUserGameMap(id, 2);
            Assert.Equal(2, db.UserGameMaps.Single(m => m.UserId == id).GameId);
        }
    }
}
