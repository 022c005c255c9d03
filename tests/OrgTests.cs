/*
 * Drives OrgRepository through guild creation, membership approval and roles, settings, game and
 * server links, friendships between guilds, searches and the not-found exception. The constructor
 * creates one repository and the user li for every test, and NewOrg inserts each guild with li as
 * creator, so li already counts as a member and administrator in later assertions. Ids of guilds
 * and users are assumed to follow insertion order.
 */
using System;
using System.Linq;
using RenneDor.Ezsocio.DataEntities;
using RenneDor.Ezsocio.DataProvider;
using RenneDor.Ezsocio.DataProvider.Enumeration;
using Xunit;

namespace RenneDor.Ezsocio.Tests
{
    public class OrgTests : DatabaseTest
    {
        private readonly OrgRepository orgs;
        private readonly User li;

        public OrgTests()
        {
            orgs = new OrgRepository(db);
            li = AddUser("li");
        }

        /// <summary>
        /// Only the name varies; the creation time is now and the creator is always li.
        /// </summary>
        private Org NewOrg(string name = "dragon") => orgs.InsertOrg(name, 0, 0, "d", "u", DateTime.Now, li.Id);

        [Fact]
        public void CreateJoinApproveRolesAndMembers()
        {
            int wang = AddUser("wang").Id, org = NewOrg().Id;
            // The membership only becomes an administrator after SetState and SetRole, which makes
            // the administrator count 2 together with li.
            orgs.AddMember(wang, org, 2, 0);
            orgs.SetState(wang, org, 1);
            orgs.SetRole(wang, org, 1);
            Assert.Equal("管理员", orgs.GetRoleName(wang, org));
            Assert.Equal(2, orgs.GetAdministratorsByOrgID(org).Count);
            Assert.Equal(new[] { li.Id, wang }, orgs.GetUserIDByOrgID(org));
            // Passing 0 as the user id to GetUserOrgMap returns both memberships, and the join
            // date is today because the row was just written.
            Assert.Equal(("dragon", "dragon", "dragon", "wang", 2, 2, DateTime.Today), (orgs.GetJoinedOrgs(wang, Load.Normal, 0, 5).Single().Org.Name, orgs.GetOrgs(wang)[0].Org.Name, orgs.GetOrgInfo(org).Name, orgs.GetUsersInfo(wang).TrueName, orgs.GetAllMembers(org, 0, 5).Count, orgs.GetUserOrgMap(0, org, 0, 5).Count, orgs.GetJoinedOrgTime(org, wang).Date));
            Assert.Null(orgs.GetJoinedOrgs(wang, Load.Delay, 0, 5)[0].Org);
            orgs.DeleteMember(org, wang);
            Assert.False(orgs.IsUserInOrg(wang, org));
            // With the guild deleted no guild is left, so the total count drops to 0.
            orgs.DeleteOrg(org);
            Assert.Equal(0, orgs.GetAllOrgsCount());
        }

        [Fact]
        public void SettingsContactAndPrivacy()
        {
            int org = NewOrg().Id;
            orgs.SetStatus(org, "s");
            orgs.SetAnnouncements(org, "a");
            orgs.SetLogo(org, "l");
            // This writes the url together with a description that SetDesc overwrites next.
            orgs.UpdateOrg_Rul_Description(org, "x", "url");
            // SetDesc returns the guild with every value set by the earlier setters.
            Org read = orgs.SetDesc(org, "desc");
            Assert.Equal(("s", "a", "l", "desc", "url"), (read.Status, read.Announcements, read.Logo, read.Description, read.Url));
            orgs.SetContact(org, "1", "2", "e");
            // The second SetContact returns the updated contact, replacing QQ "1" with "9" while
            // YY stays "2".
            Assert.Equal(("9", "2"), (orgs.SetContact(org, "9", "2", "e").QQ, orgs.GetOrgContact(org).YY));
            orgs.AddDefaultOrgPD(org, li.Id, 1, (int)Access.Guest);
            // The default privacy row 1 starts at Guest and is raised to Friend here.
            orgs.UpdateOrgPdInfo(org, 1, (int)Access.Friend);
            Assert.Equal((int)Access.Friend, orgs.GetOrgPdInfo(org).Single().Access);
        }

        [Fact]
        public void GamesAndServers()
        {
            Game wow = new Game { Name = "wow" }, eve = new Game { Name = "eve" };
            Server s1 = new Server { Name = "s1" }, s2 = new Server { Name = "s2" };
            db.AddRange(wow, eve, s1, s2);
            // Saving assigns the ids that the calls below pass on.
            db.SaveChanges();
            int org = NewOrg().Id;
            // AddGame and InsertOrgGameMap both link a game, so the guild counts as in both games
            // while GetGame still reports wow.
            orgs.AddGame(org, wow.Id);
            orgs.InsertOrgServerMap(org, "dragon", s1.Id, "s1");
            orgs.InsertOrgGameMap(org, eve.Id, "eve", DateTime.Now);
            Assert.True(orgs.IsOrgInGame(org, wow.Id) && orgs.IsOrgInGame(org, eve.Id));
            Assert.Equal(("wow", "s1"), (orgs.GetGame(org), orgs.GetServer(org)));
            // After these updates the guild reports eve and s2 as its game and only server.
            orgs.UpdateOrgGameMap(org, eve.Id);
            orgs.UpdateOrgServerMap(org, s2.Id);
            Assert.Equal(("eve", "s2"), (orgs.GetGame(org), orgs.GetServersByOrgID(org).Single().Name));
        }

        [Fact]
        public void FriendshipsBetweenGuilds()
        {
            int a = NewOrg("a").Id, b = NewOrg("b").Id;
            OrgFriendship f = orgs.AddOrgFriendship(a, b);
            // The friendship is found with the two guild ids in either order.
            Assert.True(orgs.Exist(b, a));
            // An unconfirmed friendship does not show in the friend list until
            // ThroughOrgFriendship has run.
            Assert.Empty(orgs.GetFriendOrgs(a, 0, 5));
            orgs.ThroughOrgFriendship(b, a);
            Assert.Equal(a, orgs.GetFriendOrgs(b, 0, 5).Single().Id);
            // Adding the same pair again in reverse order returns the existing row instead of a
            // second one.
            Assert.Equal((f.CreateTime, f.Id), (orgs.GetCreateTime(b, a), orgs.AddOrgFriendship(b, a).Id));
            // Guild 9 is never created; Exist only looks at the friendship row.
            orgs.Insert(new OrgFriendship { OrgId = 9, OrgFriendId = a });
            Assert.True(orgs.Exist(a, 9));
        }

        [Fact]
        public void SearchAndLists()
        {
            // All three guilds belong to li, and the keyword "dragon" matches a and c, so skipping
            // one of [a, c] leaves c.
            int a = NewOrg().Id, b = NewOrg("tiger").Id, c = NewOrg("dragon2").Id;
            orgs.InsertOrgServerMap(b, "tiger", 7, "s");
            orgs.InsertOrgServerMap(c, "dragon2", 7, "s");
            Assert.Equal(2, orgs.GetOrgsCountByName("dragon"));
            Assert.Equal(c, orgs.GetOrgList("dragon", 1, 5).Single().Id);
            Assert.Equal(new[] { a, c }, orgs.GetOrgIDSByName("dragon"));
            Assert.Equal(3, orgs.GetOrgsCountByOwner(li.Id));
            // Skipping one of li's three guilds and taking one gives b.
            Assert.Equal(b, orgs.GetOrgsByOwner(li.Id, 1, 1).Single().Id);
            Assert.Equal(new[] { b, c }, orgs.GetOrgIDSByServerID(7));
            // Guilds b and c share server 7, so skipping one leaves c.
            Assert.Equal(c, orgs.GetOrgList(7, 1, 5).Single().Id);
            Assert.Equal((b, "li", b, 2, "tiger"), (orgs.GetOrgByName("tiger").Id, orgs.GetCreator(b), orgs.GetOrgsByServerId(7, 1).Single().Id, orgs.GetOrgsByName("dragon", 0, 5).Count, orgs.GetOrgByOrgId(b).Name));
        }

        [Fact]
        public void MemberWithoutGuildThrows()
        {
            int wang = AddUser("wang").Id;
            // Membership is added but never advanced with SetState, and GetOrgId is expected to
            // throw for it.
            orgs.AddMember(wang, NewOrg().Id, 2, 0);
            Assert.Throws<OrgNotFoundException>(() => orgs.GetOrgId(wang));
            // Zhao has no membership at all and also gets OrgNotFoundException.
            Assert.Throws<OrgNotFoundException>(() => orgs.GetOrgByUserID(AddUser("zhao").Id));
        }

        [Fact]
        public void RoleOfAdministratorAndMember()
        {
            int wang = AddUser("wang").Id, org = NewOrg().Id;
            db.Add(new UserOrgMap { UserId = wang, OrgId = org, Remark = "r" });
            db.SaveChanges();
            // The creator has role 1, while a map written without a role reads as role 2.
            Assert.Equal((1, 2, "r"), (orgs.Role(li.Id, org), orgs.Role(wang, org), orgs.GetRemark(wang, org)));
        }

        [Fact]
        public void ApprovedAgainstUnapprovedMembers()
        {
            int wang = AddUser("wang").Id, org = NewOrg().Id;
            Assert.Equal(org, orgs.InsertUserOrgMap(wang, org, 2, 0).Id);
            // The pending request counts toward members and unapproved members, but wang is not
            // yet counted in any guild.
            Assert.Equal((2, 1, 1, 1, 0), (orgs.GetMembersCount(org), orgs.GetApproveOrgsCount(org), orgs.GetUnapproveMembersCount(org), orgs.GetUnapproveOrgsCount(org), orgs.GetOrgsCountByUserId(wang)));
            Assert.Equal(wang, orgs.GetUnapproveMembers(org, li.Id, 0, 5).Single().Id);
            Assert.Equal(org, orgs.GetUnapproveOrgs(org, 0, 5).Single().Id);
            Assert.Equal(li.Id, orgs.GetUser(li.Id, org, 0, 5).Single().Id);
        }
    }
}
