/*
 * Manages organizations, their members, game and server links, friendships between orgs, contacts
 * and permission rows. Membership lives in UserOrgMaps, where RoleId 1 marks an admin and State 1
 * an approved member or 0 a pending one; the query helpers at the end build the shared filters,
 * and the two Page overloads apply Id order and Skip/Take. Inserts go through Add, which saves at
 * once so generated keys are ready, while updates and deletes run as single database statements.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using RenneDor.Ezsocio.DataEntities;
using RenneDor.Ezsocio.DataProvider.Enumeration;

namespace RenneDor.Ezsocio.DataProvider
{
    public class OrgRepository(DataContext db) : IOrgRepository
    {
        /// <summary>
        /// Role and state codes kept in UserOrgMaps; Role reports 2 for any user who is not an
        /// admin.
        /// </summary>
        private const int Admin = 1, Approved = 1, Waiting = 0;

        public Org InsertOrg(string name, int gameId, int serverId, string desc, string url, DateTime createTime, int userId)
        {
            // The org is saved first so its Id is set before the creator is added as an approved
            // admin member.
            Org org = Add(new Org { Name = name, GameId = gameId, ServerId = serverId, Description = desc, Url = url, CreateTime = createTime, CreatorId = userId });
            AddMember(userId, org.Id, Admin, Approved);
            return org;
        }

        /// <summary>
        /// Removes the org's game and server links, then the org row; each delete is its own
        /// statement, and member, contact, permission and friendship rows are left as they are.
        /// </summary>
        public void DeleteOrg(int orgID)
        {
            db.OrgGameMaps.Where(m => m.OrgId == orgID).ExecuteDelete();
            db.OrgServerMaps.Where(m => m.OrgId == orgID).ExecuteDelete();
            Orgs(orgID).ExecuteDelete();
        }

        public Org InsertUserOrgMap(int userId, int orgID, int roleId, int state)
        {
            AddMember(userId, orgID, roleId, state);
            // Returns the org re-read after the member is added, or null if no org has that id.
            return GetOrgByOrgId(orgID);
        }

        public void SetStatus(int orgId, string status) => Orgs(orgId).ExecuteUpdate(s => s.SetProperty(o => o.Status, status));

        public void SetAnnouncements(int orgId, string announcements) => Orgs(orgId).ExecuteUpdate(s => s.SetProperty(o => o.Announcements, announcements));

        /// <summary>
        /// Admins are matched by role alone, whatever their approval state.
        /// </summary>
        public List<UserOrgMap> GetAdministratorsByOrgID(int orgId) => Maps(orgId).Where(m => m.RoleId == Admin).ToList();

        public void SetLogo(int orgID, string orgLogo) => Orgs(orgID).ExecuteUpdate(s => s.SetProperty(o => o.Logo, orgLogo));

        public void SetRole(int userId, int orgId, int roleId) => Map(userId, orgId).ExecuteUpdate(s => s.SetProperty(m => m.RoleId, roleId));

        public void SetState(int userId, int orgId, int state) => Map(userId, orgId).ExecuteUpdate(s => s.SetProperty(m => m.State, state));

        /// <summary>
        /// The game name is copied from the Game table; it is null when no game has that id.
        /// </summary>
        public void AddGame(int orgID, int gameId) => InsertOrgGameMap(orgID, gameId, GameName(gameId), DateTime.Now);

        public void AddMember(int userId, int orgId, int roleId, int state) => Add(new UserOrgMap { UserId = userId, OrgId = orgId, RoleId = roleId, State = state, JoinTime = DateTime.Now });

        /// <summary>
        /// Lists approved members of the org with their User loaded, ordered by map Id for paging.
        /// </summary>
        public List<UserOrgMap> GetUserOrgMap(int userId, int orgId, int start, int PER_PAGE) => State(orgId, Approved).Include(m => m.User).OrderBy(m => m.Id).Skip(start).Take(PER_PAGE).ToList();

        public List<User> GetUser(int userId, int orgId, int start, int PER_PAGE) => Page(State(orgId, Approved), start, PER_PAGE);

        /// <summary>
        /// Joins the member's RoleId to OrgRoles; null when the user is not a member or the role
        /// has no row.
        /// </summary>
        public string GetRoleName(int userId, int orgId) => Map(userId, orgId).Join(db.OrgRoles, m => m.RoleId, r => r.Id, (m, r) => r.Name).FirstOrDefault();

        public string GetRemark(int userId, int orgId) => Map(userId, orgId).Select(m => m.Remark).FirstOrDefault();

        public void DeleteMember(int orgID, int userID) => Map(userID, orgID).ExecuteDelete();

        /// <summary>
        /// Normal also loads each map's User and Org; other Load values return bare maps. Only
        /// approved memberships are listed.
        /// </summary>
        public List<UserOrgMap> GetJoinedOrgs(int userId, Load loadWay, int startIndex, int count) => (loadWay == Load.Normal ? Joined(userId).Include(m => m.User).Include(m => m.Org) : Joined(userId)).OrderBy(m => m.Id).Skip(startIndex).Take(count).ToList();

        public List<Org> GetOrgsByOwner(int userId, int startIndex, int count) => Page(db.Orgs.Where(o => o.CreatorId == userId), startIndex, count);

        public List<Server> GetServersByOrgID(int orgID) => db.Servers.Where(s => db.OrgServerMaps.Any(m => m.OrgId == orgID && m.ServerId == s.Id)).ToList();

        public List<Org> GetOrgsByName(string name, int startIndex, int count) => Page(Named(name), startIndex, count);

        public Org GetOrgByOrgId(int ID) => Orgs(ID).FirstOrDefault();

        /// <summary>
        /// All approved memberships with User and Org loaded.
        /// </summary>
        public List<UserOrgMap> GetOrgs(int userId) => GetJoinedOrgs(userId, Load.Normal, 0, int.MaxValue);

        public bool IsUserInOrg(int userId, int orgID) => Map(userId, orgID).Any();

        public bool IsOrgInGame(int orgID, int gameId) => db.OrgGameMaps.Any(m => m.OrgId == orgID && m.GameId == gameId);

        public int GetOrgsCountByName(string name) => Named(name).Count();

        public int GetOrgsCountByUserId(int userId) => Joined(userId).Count();

        public int GetOrgsCountByOwner(int userId) => db.Orgs.Count(o => o.CreatorId == userId);

        public void InsertOrgGameMap(int ID, int gameID, string gameName, DateTime dateTime) => Add(new OrgGameMap { OrgId = ID, GameId = gameID, GameName = gameName, CreateTime = dateTime });

        public void InsertOrgServerMap(int ID, string orgName, int serverId, string serverName) => Add(new OrgServerMap { OrgId = ID, OrgName = orgName, ServerId = serverId, ServerName = serverName });

        public List<int> GetUserIDByOrgID(int orgID) => Maps(orgID).Select(m => m.UserId).ToList();

        public Org GetOrgInfo(int OrgId) => GetOrgByOrgId(OrgId);

        public User GetUsersInfo(int UserId) => new AccountRepository(db).GetSingleById(UserId, Load.Normal);

        public void AddDefaultOrgPD(int orgid, int userid, int Category, int Access) => Add(new OrgPopedom { OrgId = orgid, UserId = userid, Category = Category, Access = Access });

        public bool Exist(int orgId, int orgFriendId) => Pair(orgId, orgFriendId).Any();

        public OrgFriendship Insert(OrgFriendship orgFriendship) => Add(orgFriendship);

        /// <summary>
        /// Confirms the pair whichever org started it, since Pair matches both directions.
        /// </summary>
        public void ThroughOrgFriendship(int orgId, int orgFriendId) => Pair(orgId, orgFriendId).ExecuteUpdate(s => s.SetProperty(f => f.Confirmed, true));

        /// <summary>
        /// Returns the existing link in either direction, or inserts one stamped with the current
        /// time whose Confirmed flag keeps its default.
        /// </summary>
        public OrgFriendship AddOrgFriendship(int orgId, int orgFriendId) => Pair(orgId, orgFriendId).FirstOrDefault() ?? Insert(new OrgFriendship { OrgId = orgId, OrgFriendId = orgFriendId, CreateTime = DateTime.Now });

        public List<OrgPopedom> GetOrgPdInfo(int OrgId) => db.OrgPopedoms.Where(p => p.OrgId == OrgId).ToList();

        public void UpdateOrgPdInfo(int orgid, int Category, int access) => db.OrgPopedoms.Where(p => p.OrgId == orgid && p.Category == Category).ExecuteUpdate(s => s.SetProperty(p => p.Access, access));

        public void UpdateOrg_Rul_Description(int orgId, string Description, string Url) => Orgs(orgId).ExecuteUpdate(s => s.SetProperty(o => o.Description, Description).SetProperty(o => o.Url, Url));

        /// <summary>
        /// Every game link of the org is rewritten to the new game and its looked-up name, null if
        /// the game is unknown.
        /// </summary>
        public void UpdateOrgGameMap(int OrgId, int GameId) => db.OrgGameMaps.Where(m => m.OrgId == OrgId).ExecuteUpdate(s => s.SetProperty(m => m.GameId, GameId).SetProperty(m => m.GameName, GameName(GameId)));

        /// <summary>
        /// Same for server links; the name comes from ServerRepository and is null when the server
        /// is missing.
        /// </summary>
        public void UpdateOrgServerMap(int OrgId, int serverId) => db.OrgServerMaps.Where(m => m.OrgId == OrgId).ExecuteUpdate(s => s.SetProperty(m => m.ServerId, serverId).SetProperty(m => m.ServerName, new ServerRepository(db).GetServer(serverId)?.Name));

        public int GetMembersCount(int orgId) => Maps(orgId).Count();

        public int GetApproveOrgsCount(int orgId) => State(orgId, Approved).Count();

        /// <summary>
        /// Selects the Org of each pending membership of this org, paged by map Id, so the list
        /// holds this org once per waiting member.
        /// </summary>
        public List<Org> GetUnapproveOrgs(int orgId, int start, int count) => State(orgId, Waiting).OrderBy(m => m.Id).Skip(start).Take(count).Select(m => m.Org).ToList();

        public int GetUnapproveOrgsCount(int orgId) => State(orgId, Waiting).Count();

        /// <summary>
        /// An org counts as a friend when a confirmed OrgFriendship links it to orgId in either
        /// direction.
        /// </summary>
        public List<Org> GetFriendOrgs(int orgId, int start, int count) => Page(db.Orgs.Where(o => db.OrgFriendships.Any(f => f.Confirmed && (f.OrgId == orgId && f.OrgFriendId == o.Id || f.OrgFriendId == orgId && f.OrgId == o.Id))), start, count);

        public string GetCreator(int orgId) => Orgs(orgId).Join(db.Users, o => o.CreatorId, u => u.Id, (o, u) => u.TrueName).FirstOrDefault();

        /// <summary>
        /// Yields default(DateTime) when the two orgs have no link.
        /// </summary>
        public DateTime GetCreateTime(int orgId, int orgFriendId) => Pair(orgId, orgFriendId).Select(f => f.CreateTime).FirstOrDefault();

        public string GetGame(int orgId) => db.OrgGameMaps.Where(m => m.OrgId == orgId).Select(m => m.GameName).FirstOrDefault();

        public string GetServer(int orgId) => db.OrgServerMaps.Where(m => m.OrgId == orgId).Select(m => m.ServerName).FirstOrDefault();

        /// <summary>
        /// Returns 1 for an admin member and 2 for anyone else, including non-members.
        /// </summary>
        public int Role(int userId, int orgId) => Map(userId, orgId).Any(m => m.RoleId == Admin) ? Admin : 2;

        /// <summary>
        /// Takes the approved membership with the lowest map Id; with none, OrgNotFoundException is
        /// thrown, which GetOrgId passes on.
        /// </summary>
        public Org GetOrgByUserID(int userID) => Joined(userID).OrderBy(m => m.Id).Select(m => m.Org).FirstOrDefault() ?? throw new OrgNotFoundException();

        public int GetOrgId(int userId) => GetOrgByUserID(userId).Id;

        public Org GetOrgByName(string orgName) => db.Orgs.FirstOrDefault(o => o.Name == orgName);

        public int GetAllOrgsCount() => db.Orgs.Count();

        public OrgContact GetOrgContact(int orgId) => db.OrgContacts.FirstOrDefault(c => c.OrgId == orgId);

        public OrgContact SetContact(int orgId, string QQ, string YY, string Email)
        {
            // Upsert: the update changes every contact row of the org, and only when none exists
            // is a new row inserted; the row is then read back.
            if (db.OrgContacts.Where(c => c.OrgId == orgId).ExecuteUpdate(s => s.SetProperty(c => c.QQ, QQ).SetProperty(c => c.YY, YY).SetProperty(c => c.Email, Email)) == 0)
            {
                Add(new OrgContact { OrgId = orgId, QQ = QQ, YY = YY, Email = Email });
            }
            return GetOrgContact(orgId);
        }

        public Org SetDesc(int orgId, string Desc)
        {
            Orgs(orgId).ExecuteUpdate(s => s.SetProperty(o => o.Description, Desc));
            return GetOrgByOrgId(orgId);
        }

        public List<User> GetUnapproveMembers(int orgId, int userId, int start, int count) => Page(State(orgId, Waiting), start, count);

        /// <summary>
        /// Counts pending member rows, the same figure as GetUnapproveOrgsCount.
        /// </summary>
        public int GetUnapproveMembersCount(int orgId) => GetUnapproveOrgsCount(orgId);

        public List<User> GetAllMembers(int orgId, int start, int count) => Page(Maps(orgId), start, count);

        /// <summary>
        /// default(DateTime) when the user is not a member.
        /// </summary>
        public DateTime GetJoinedOrgTime(int orgId, int userId) => Map(userId, orgId).Select(m => m.JoinTime).FirstOrDefault();

        /// <summary>
        /// The first count orgs linked to the server, by Id.
        /// </summary>
        public List<Org> GetOrgsByServerId(int serverId, int count) => GetOrgList(serverId, 0, count);

        public List<int> GetOrgIDSByName(string name) => Named(name).Select(o => o.Id).ToList();

        public List<int> GetOrgIDSByServerID(int ServerID) => OnServer(ServerID).Select(o => o.Id).ToList();

        public List<Org> GetOrgList(string name, int currentCount, int countSize) => GetOrgsByName(name, currentCount, countSize);

        public List<Org> GetOrgList(int serverID, int currentCount, int countSize) => Page(OnServer(serverID), currentCount, countSize);

        /// <summary>
        /// Saves straight away so store-generated keys are on the entity when it is returned.
        /// </summary>
        private T Add<T>(T entity) where T : class
        {
            db.Add(entity);
            db.SaveChanges();
            return entity;
        }

        private IQueryable<Org> Orgs(int id) => db.Orgs.Where(o => o.Id == id);

        private IQueryable<Org> Named(string name) => db.Orgs.Where(o => o.Name.Contains(name));

        /// <summary>
        /// Orgs with at least one link to the given server, each listed once.
        /// </summary>
        private IQueryable<Org> OnServer(int serverId) => db.Orgs.Where(o => db.OrgServerMaps.Any(m => m.ServerId == serverId && m.OrgId == o.Id));

        private IQueryable<UserOrgMap> Maps(int orgId) => db.UserOrgMaps.Where(m => m.OrgId == orgId);

        private IQueryable<UserOrgMap> State(int orgId, int state) => Maps(orgId).Where(m => m.State == state);

        private IQueryable<UserOrgMap> Map(int userId, int orgId) => Maps(orgId).Where(m => m.UserId == userId);

        /// <summary>
        /// Only approved memberships count as joined; pending ones are excluded.
        /// </summary>
        private IQueryable<UserOrgMap> Joined(int userId) => db.UserOrgMaps.Where(m => m.UserId == userId && m.State == Approved);

        /// <summary>
        /// Matches a friendship stored in either direction, e.g. (3, 8) finds rows with OrgId 3 and
        /// OrgFriendId 8 as well as OrgId 8 and OrgFriendId 3.
        /// </summary>
        private IQueryable<OrgFriendship> Pair(int orgId, int orgFriendId) => db.OrgFriendships.Where(f => f.OrgId == orgId && f.OrgFriendId == orgFriendId || f.OrgId == orgFriendId && f.OrgFriendId == orgId);

        private string GameName(int gameId) => new GameRepository(db).GetGame(gameId)?.Name;

        /// <summary>
        /// Orders by Id before Skip/Take so pages do not overlap.
        /// </summary>
        private static List<Org> Page(IQueryable<Org> q, int start, int count) => q.OrderBy(o => o.Id).Skip(start).Take(count).ToList();

        /// <summary>
        /// Pages membership rows by map Id and returns the member User of each.
        /// </summary>
        private static List<User> Page(IQueryable<UserOrgMap> q, int start, int count) => q.OrderBy(m => m.Id).Skip(start).Take(count).Select(m => m.User).ToList();
    }
}
