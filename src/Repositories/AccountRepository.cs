/*
 * Reads and writes User rows plus the per-user Profile, Contact, status and game-map rows over one
 * DataContext. Single-column changes run as ExecuteUpdate statements straight against the
 * database. Whole-entity changes go through Update and SaveChanges on the detached objects that
 * untracked queries return. Users(loadWay) is the shared starting query for user lookups. A new
 * user needs UppdateDefaultProfileAndContact_Userid first, because UpdateProfile, UpdateContact
 * and UpdateBaseInfo each require an existing row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using RenneDor.Ezsocio.DataEntities;
using RenneDor.Ezsocio.DataProvider.Enumeration;

namespace RenneDor.Ezsocio.DataProvider
{
    public class AccountRepository(DataContext db) : IAccountRepository
    {
        /// <summary>
        /// SaveChanges writes the generated Id back into this same object, so the returned user
        /// carries its new Id.
        /// </summary>
        public User InsertUser(User user)
        {
            user.CreateTime = DateTime.Now;
            db.Users.Add(user);
            db.SaveChanges();
            return user;
        }

        /// <summary>
        /// Runs as one UPDATE statement and returns false when no row has that email; if several
        /// rows share the email, all of them change.
        /// </summary>
        public bool ChangePassword(string email, string newPassword) =>
            db.Users.Where(u => u.Email == email).ExecuteUpdate(s => s.SetProperty(u => u.Password, newPassword)) > 0;

        public void UpdateOnline(int userID, bool online) =>
            db.Users.Where(u => u.Id == userID).ExecuteUpdate(s => s.SetProperty(u => u.Online, online));

        public void AddStatus(UserStatus userStatus)
        {
            // The timestamp is set here, so any CreateTime the caller supplied is replaced.
            userStatus.CreateTime = DateTime.Now;
            db.UserStatuses.Add(userStatus);
            db.SaveChanges();
        }

        public void SaveAvatar(int userID) =>
            db.Users.Where(u => u.Id == userID).ExecuteUpdate(s => s.SetProperty(u => u.HasAvatar, true));

        /// <summary>
        /// The existence check comes first because Update on a missing row would make SaveChanges
        /// find zero affected rows and throw; Replace returns false instead. Update writes every
        /// column, so null fields in the passed object overwrite the stored values.
        /// </summary>
        public bool UpdateProfile(Profile profile) => Replace(profile, db.Profiles.Any(p => p.UserId == profile.UserId));

        public bool UpdateContact(Contact contact) => Replace(contact, db.Contacts.Any(c => c.UserId == contact.UserId));

        /// <summary>
        /// Returns null when no email matches. Load.Normal joins Profile and Contact; any other
        /// value leaves both null.
        /// </summary>
        public User GetSingleByEmail(string email, Load loadWay) => Users(loadWay).FirstOrDefault(u => u.Email == email);

        public User GetSingleById(int id, Load loadWay) => Users(loadWay).FirstOrDefault(u => u.Id == id);

        /// <summary>
        /// This is a substring match through Contains with no OrderBy, so the result order is
        /// whatever the database returns.
        /// </summary>
        public List<User> GetAccountsByName(string name, Load loadWay) => Users(loadWay).Where(u => u.TrueName.Contains(name)).ToList();

        /// <summary>
        /// Projects only TrueName and returns null for an unknown id.
        /// </summary>
        public string GetTrueNameByUserId(int userId) => db.Users.Where(u => u.Id == userId).Select(u => u.TrueName).FirstOrDefault();

        /// <summary>
        /// Load.Normal includes User and Org on each map; any other value leaves both navigations
        /// null.
        /// </summary>
        public List<UserOrgMap> GetAccountsByOrgId(int id, Load loadWay)
        {
            IQueryable<UserOrgMap> maps = db.UserOrgMaps.Where(m => m.OrgId == id);
            return (loadWay == Load.Normal ? maps.Include(m => m.User).Include(m => m.Org) : maps).ToList();
        }

        public List<Org> SelectAllInfo() => db.Orgs.ToList();

        /// <summary>
        /// Returns a detached copy, or null when there is no row;
        /// UppdateDefaultProfileAndContact_Userid and UpdateBaseInfo test for that null.
        /// </summary>
        public Profile GetProfileInfo(int userid) => db.Profiles.FirstOrDefault(p => p.UserId == userid);

        /// <summary>
        /// Both null and empty addresses are excluded.
        /// </summary>
        public List<User> GetRssAddressUser() => db.Users.Where(u => u.RssAddress != null && u.RssAddress != "").ToList();

        /// <summary>
        /// Returns the approve with the highest Id addressed to the user, or null when there is
        /// none.
        /// </summary>
        public Approve GetMessagesInfo(int userid) => db.Approves.Where(a => a.ToUserId == userid).OrderByDescending(a => a.Id).FirstOrDefault();

        /// <summary>
        /// Using m.User inside the filter becomes a join in SQL, so this count needs no Include.
        /// </summary>
        public int GetOnlineNumByOrg(int orgId) => db.UserOrgMaps.Count(m => m.OrgId == orgId && m.User.Online);

        public void UpdateRssAddressByUserId(int userId, string rssAddress, string blogSource) =>
            db.Users.Where(u => u.Id == userId).ExecuteUpdate(s => s.SetProperty(u => u.RssAddress, rssAddress).SetProperty(u => u.BlogSource, blogSource));

        public void UpdateLastLoginDate(int userId) =>
            db.Users.Where(u => u.Id == userId).ExecuteUpdate(s => s.SetProperty(u => u.LastLoginDate, DateTime.Now));

        public string GetRoleNameByUserId(int userId) => db.GameRoles.Where(r => r.UserId == userId).Select(r => r.RoleName).FirstOrDefault();

        public List<int> GetAccountIdsByName(string name) => db.Users.Where(u => u.TrueName.Contains(name)).Select(u => u.Id).ToList();

        public int GetAccountCountByBasicInfo(string city, int sex) => db.Users.Count(u => u.City == city && u.Sex == sex);

        /// <summary>
        /// Paged by offset after sorting by Id. For example, currentCount 20 and countSize 10
        /// return matches 21 to 30.
        /// </summary>
        public List<User> GetAccountsByName(string name, int currentCount, int countSize) =>
            db.Users.Where(u => u.TrueName.Contains(name)).OrderBy(u => u.Id).Skip(currentCount).Take(countSize).ToList();

        /// <summary>
        /// Uses the same offset paging as the name search: rows sorted by Id, currentCount skipped,
        /// at most countSize taken.
        /// </summary>
        public List<User> GetAccountsByBasicInfo(string city, int sex, int currentCount, int countSize) =>
            db.Users.Where(u => u.City == city && u.Sex == sex).OrderBy(u => u.Id).Skip(currentCount).Take(countSize).ToList();

        /// <summary>
        /// Returns every other user, shuffled by the database's random function on each call, with
        /// no limit on the count.
        /// </summary>
        public List<User> GetRandomUser(int userId) => db.Users.Where(u => u.Id != userId).OrderBy(u => EF.Functions.Random()).ToList();

        public Contact GetContact(int userId) => db.Contacts.FirstOrDefault(c => c.UserId == userId);

        /// <summary>
        /// Counts exact email matches, so 0 means no account uses the address.
        /// </summary>
        public int GetCountByEmail(string email) => db.Users.Count(u => u.Email == email);

        /// <summary>
        /// Single throws when the user id does not exist, before anything is added. Rows that
        /// already exist are left alone, so a repeat call adds nothing. Both inserts share one
        /// SaveChanges. The new Contact copies the user's email, and the new Profile has default
        /// values: null strings, false flags and DateTime.MinValue.
        /// </summary>
        public void UppdateDefaultProfileAndContact_Userid(int userId)
        {
            string email = db.Users.Where(u => u.Id == userId).Select(u => u.Email).Single();
            if (GetProfileInfo(userId) == null)
            {
                db.Profiles.Add(new Profile { UserId = userId });
            }
            if (GetContact(userId) == null)
            {
                db.Contacts.Add(new Contact { UserId = userId, Email = email });
            }
            db.SaveChanges();
        }

        /// <summary>
        /// Overwrites every value field with its argument, null included, but a null Ck argument
        /// keeps the stored flag. For example, ckGender null with a stored true leaves the flag
        /// true. Returns one fixed message when no profile row exists and another after the save.
        /// </summary>
        public string UpdateBaseInfo(int userId,
                                     string gender, bool? ckGender,
                                     DateTime Birthday, bool? ckBirthday,
                                     string Constellation, bool? ckConstellation,
                                     string Zodia, bool? ckZodia,
                                     string BloodType, bool? ckBloodType,
                                     string Hometown, bool? ckHometown,
                                     string Body, bool? ckBody,
                                     string Emotional, bool? ckEmotional,
                                     string DatingPurpose, bool? ckDatingPurpose,
                                     string CurrentStatus, bool? ckCurrentStatus)
        {
            Profile p = GetProfileInfo(userId);
            if (p == null)
            {
                return "用户资料不存在";
            }
            p.Gender = gender;
            p.CkGender = ckGender ?? p.CkGender;
            p.Birthday = Birthday;
            p.CkBirthday = ckBirthday ?? p.CkBirthday;
            p.Constellation = Constellation;
            p.CkConstellation = ckConstellation ?? p.CkConstellation;
            p.Zodia = Zodia;
            p.CkZodia = ckZodia ?? p.CkZodia;
            p.BloodType = BloodType;
            p.CkBloodType = ckBloodType ?? p.CkBloodType;
            p.Hometown = Hometown;
            p.CkHometown = ckHometown ?? p.CkHometown;
            p.Body = Body;
            p.CkBody = ckBody ?? p.CkBody;
            p.Emotional = Emotional;
            p.CkEmotional = ckEmotional ?? p.CkEmotional;
            p.DatingPurpose = DatingPurpose;
            p.CkDatingPurpose = ckDatingPurpose ?? p.CkDatingPurpose;
            p.CurrentStatus = CurrentStatus;
            p.CkCurrentStatus = ckCurrentStatus ?? p.CkCurrentStatus;
            // The profile came from an untracked query, so Update attaches it and marks every
            // column as modified before the save.
            db.Profiles.Update(p);
            db.SaveChanges();
            return "更新成功";
        }

        /// <summary>
        /// Each call inserts one new row; UpdateUserGameMap later rewrites GameId on all of that
        /// user's rows.
        /// </summary>
        public void AddUserGameMapInfo(int userid, int gameid)
        {
            db.UserGameMaps.Add(new UserGameMap { UserId = userid, GameId = gameid });
            db.SaveChanges();
        }

        /// <summary>
        /// Sets GameId on every map row of the user; a user with no rows is left unchanged.
        /// </summary>
        public void UpdateUserGameMap(int userId, int gameId) =>
            db.UserGameMaps.Where(m => m.UserId == userId).ExecuteUpdate(s => s.SetProperty(m => m.GameId, gameId));

        /// <summary>
        /// Load.Normal adds the Profile and Contact joins; any other Load value returns bare users.
        /// </summary>
        private IQueryable<User> Users(Load loadWay) => loadWay == Load.Normal ? db.Users.Include(u => u.Profile).Include(u => u.Contact) : db.Users;

        /// <summary>
        /// The caller computes exists before Update is called. When exists is false the method
        /// returns without touching the database; otherwise it returns true when SaveChanges writes
        /// at least one row.
        /// </summary>
        private bool Replace(object entity, bool exists)
        {
            if (!exists)
            {
                return false;
            }
            db.Update(entity);
            return db.SaveChanges() > 0;
        }
    }
}
