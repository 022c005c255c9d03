/*
 * Defines storage for orgs: creating and deleting them, membership with role and state values,
 * game and server links, contacts, descriptions, permissions, org-to-org friendships and searches
 * by name or server. Most reads take an org id, member calls take a user id and an org id, and
 * paged lists pass a start offset with a count. Totals have their own methods with no paging
 * arguments, beside the matching lists.
 */
using System;
using System.Collections.Generic;
using RenneDor.Ezsocio.DataEntities;

namespace RenneDor.Ezsocio.DataProvider
{
    public interface IOrgRepository
    {
        /// <summary>
        /// Takes all initial fields and the creating user id, and returns the new Org.
        /// </summary>
        Org InsertOrg(string name, int gameId, int serverId, string desc, string url, DateTime createTime, int userId);
        void DeleteOrg(int orgID);
        /// <summary>
        /// Returns an Org for a user-org membership insert; roleId and state are plain ints.
        /// </summary>
        Org InsertUserOrgMap(int userId, int orgID, int roleId, int state);

        /// <summary>
        /// 公会公告栏
        /// </summary>
        void SetStatus(int orgId, string status);

        /// <summary>
        /// 设置公会公告
        /// </summary>
        void SetAnnouncements(int orgId, string announcements);
        /// <summary>
        /// Returns UserOrgMap entries, not User objects, for one org id.
        /// </summary>
        List<UserOrgMap> GetAdministratorsByOrgID(int orgId);

        /// <summary>
        /// 公会logo
        /// </summary>
        void SetLogo(int orgID, string orgLogo);

        /// <summary>
        /// 公会人机交互
        /// </summary>
        void SetRole(int userId, int orgId, int roleId);

        /// <summary>
        /// 公会人机交互
        /// </summary>
        void SetState(int userId, int orgId, int state);

        /// <summary>
        /// 公会游戏绑定
        /// </summary>
        void AddGame(int orgID, int gameId);

        /// <summary>
        /// 公会成员添加
        /// </summary>
        void AddMember(int userId, int orgId, int roleId, int state);

        /// <summary>
        /// 公会成员展示调用
        /// </summary>
        List<UserOrgMap> GetUserOrgMap(int userId, int orgId, int start, int PER_PAGE);

        /// <summary>
        /// 公会成员信息
        /// </summary>
        /// <param name="start">起始行</param>
        List<User> GetUser(int userId, int orgId, int start, int PER_PAGE);

        /// <summary>
        /// 公会成员角色名称
        /// </summary>
        string GetRoleName(int userId, int orgId);

        /// <summary>
        /// Takes the same user-then-org pair as GetRoleName and returns a string.
        /// </summary>
        string GetRemark(int userId, int orgId);

        /// <summary>
        /// Takes the org id before the user id, the reverse of AddMember and SetRole.
        /// </summary>
        void DeleteMember(int orgID, int userID);

        /// <summary>
        /// Paged like the other lists, but also takes an Enumeration.Load mode.
        /// </summary>
        List<UserOrgMap> GetJoinedOrgs(int userId, Enumeration.Load loadWay,int startIndex,int count);
        /// <summary>
        /// Lists orgs by owner with paging; GetOrgsCountByOwner returns the total.
        /// </summary>
        List<Org> GetOrgsByOwner(int userId, int startIndex, int count);
        List<Server> GetServersByOrgID(int orgID);
        /// <summary>
        /// Name search with paging; GetOrgsCountByName takes the same name for the total.
        /// </summary>
        List<Org> GetOrgsByName(string name, int startIndex, int count);

        /// <summary>
        /// 根据公会本身的ID加载
        /// </summary>
        Org GetOrgByOrgId(int ID);

        /// <summary>
        /// 根据传入的userID，这个人所加入的所有公会。
        /// </summary>
        List<UserOrgMap> GetOrgs(int userId);
        /// <summary>
        /// Takes the user id first and the org id second.
        /// </summary>
        bool IsUserInOrg(int userId, int orgID);
        bool IsOrgInGame(int orgID, int gameId);
        int GetOrgsCountByName(string name);
        int GetOrgsCountByUserId(int userId);
        int GetOrgsCountByOwner(int userId);
        /// <summary>
        /// Carries the game name and a DateTime along with the ids.
        /// </summary>
        void InsertOrgGameMap(int ID, int gameID, string gameName, DateTime dateTime);
        /// <summary>
        /// Carries org and server names with the ids, in a different argument order from
        /// InsertOrgGameMap.
        /// </summary>
        void InsertOrgServerMap(int ID, string orgName,int serverId,string serverName);
        /// <summary>
        /// Returns member user ids only, for one org id.
        /// </summary>
        List<int> GetUserIDByOrgID(int orgID);
        //获取公会所有信息
        Org GetOrgInfo(int OrgId);
        /// <summary>
        /// 获取用户所有信息
        /// </summary>
        User GetUsersInfo(int UserId);
        /// <summary>
        /// Same int Category and Access shape as the per-user AddAuth, with an org id added.
        /// </summary>
        void AddDefaultOrgPD(int orgid, int userid, int Category, int Access);
        /// <summary>
        /// Org friendship calls take the org id first and the other org's id second.
        /// </summary>
        bool Exist(int orgId, int orgFriendId);
        OrgFriendship Insert(OrgFriendship orgFriendship);
        void ThroughOrgFriendship(int orgId, int orgFriendId);

        /// <summary>
        /// 加入公会友谊（帅馆）
        /// </summary>
        OrgFriendship AddOrgFriendship(int orgId, int orgFriendId);

        /// <summary>
        /// 显示公会权限信息
        /// </summary>
        List<OrgPopedom> GetOrgPdInfo(int OrgId);
        /// <summary>
        /// 更新公会权限信息
        /// </summary>
        void UpdateOrgPdInfo(int orgid, int Category, int access);

        /// <summary>
        /// 更新公会简介信息
        /// </summary>
        void UpdateOrg_Rul_Description(int orgId, string Description, string Url);

        /// <summary>
        /// 用于更新OrgGameMap表
        /// </summary>
        void UpdateOrgGameMap(int OrgId, int GameId);

        /// <summary>
        /// 用于更新OrgServerMap表
        /// </summary>
        void UpdateOrgServerMap(int OrgId, int serverId);


        /// <summary> 获得帮派成员数量 </summary>
        int GetMembersCount(int orgId);
        /// <summary> 获得帮派中 通过验证 的帮派成员 </summary>
        int GetApproveOrgsCount(int orgId);
        /// <summary>
        /// 获得 帮派中 未通过验证 的帮派成员
        /// </summary>
        List<Org> GetUnapproveOrgs(int orgId, int start, int count);
        /// <summary>
        /// Total that matches GetUnapproveOrgs, with no paging arguments.
        /// </summary>
        int GetUnapproveOrgsCount(int orgId);
        /// <summary>
        /// Paged list of friend orgs for one org id.
        /// </summary>
        List<Org> GetFriendOrgs(int orgId,int start,int count);
        string GetCreator(int orgId);
        /// <summary>
        /// Takes both org ids, in the same order as Exist.
        /// </summary>
        DateTime GetCreateTime(int orgId,int orgFriendId);
        /// <summary>
        /// GetGame and GetServer return names as strings rather than Game or Server objects.
        /// </summary>
        string GetGame(int orgId);
        string GetServer(int orgId);
        /// <summary>
        /// 返回角色 成员 or 管理员 user 是admin返回 1 否则返回2 
        /// </summary>
        int Role(int userId, int orgId);

        /// <summary>
        /// Returns the whole Org for a user, while GetOrgId returns only an int for the same user
        /// id.
        /// </summary>
        Org GetOrgByUserID(int userID);
        int GetOrgId(int userId);
        Org GetOrgByName(string orgName);
        int GetAllOrgsCount();

        OrgContact GetOrgContact(int orgId);
        /// <summary>
        /// Sets three contact fields in one call and returns the OrgContact.
        /// </summary>
        OrgContact SetContact(int orgId, string QQ,string YY,string Email);

        /// <summary>
        /// Returns the Org after setting its description.
        /// </summary>
        Org SetDesc(int orgId, string Desc);

        /// <summary>
        /// Takes org and user ids plus paging; GetUnapproveMembersCount takes only the org id.
        /// </summary>
        List<User> GetUnapproveMembers(int orgId, int userId, int start, int count);
        int GetUnapproveMembersCount(int orgId);
        List<User> GetAllMembers(int orgId,int start, int count);
        DateTime GetJoinedOrgTime(int orgId, int userId);
        /// <summary>
        /// Takes a count but no start offset.
        /// </summary>
        List<Org> GetOrgsByServerId(int serverId, int count);
        List<int> GetOrgIDSByName(string name);
        List<int> GetOrgIDSByServerID(int ServerID);
        /// <summary>
        /// Overloads by name or by server id, both paged by currentCount and countSize.
        /// </summary>
        List<Org> GetOrgList(string name,int currentCount, int countSize);
        List<Org> GetOrgList(int serverID,int currentCount, int countSize);
    }
}
