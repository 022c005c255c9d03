/*
 * Defines the storage contract for user accounts: creating users, changing passwords, online
 * state, status and avatar updates, profile and contact edits, and many lookups and searches.
 * Single-user and org lookups take an Enumeration.Load argument that picks the load mode for what
 * comes back. Searches come in two shapes: whole lists, and pages chosen by a currentCount and
 * countSize pair, with separate count methods for totals. Most members key on the numeric user id,
 * while password changes and the email count key on the email string.
 */
using System;
using System.Collections.Generic;
using RenneDor.Ezsocio.BusinessObjects;
using RenneDor.Ezsocio.DataEntities;

namespace RenneDor.Ezsocio.DataProvider
{
    public interface IAccountRepository
    {
        /// <summary>
        /// Returns a User rather than void, so callers read any values set during the insert from
        /// the returned object.
        /// </summary>
        User InsertUser(User user);
        /// <summary>
        /// Finds the account by email, not by user id, and returns a bool result.
        /// </summary>
        bool ChangePassword(string email, string newPassword);

        /// <summary>
        /// 用户登录后在线状态的操作
        /// </summary>
        void UpdateOnline(int userID, bool online);

        /// <summary>
        /// 新增心情
        /// </summary>
        /// <param name="userStatus">实体对象</param>
        void AddStatus(UserStatus userStatus);

        /// <summary>
        /// 将用户的Avatar同步
        /// </summary>
        void SaveAvatar(int userID);

        /// <summary>
        /// 更新个人资料
        /// </summary>
        bool UpdateProfile(Profile profile);

        /// <summary>
        /// 修改个人联系方式
        /// </summary>
        bool UpdateContact(Contact contact);

        /// <summary>
        /// Single-user lookups by email or by id; loadWay passes the Enumeration.Load mode for the
        /// returned User.
        /// </summary>
        User GetSingleByEmail(string email, Enumeration.Load loadWay);
        User GetSingleById(int id, Enumeration.Load loadWay);
        /// <summary>
        /// Unpaged name search that takes a load mode; the overload below pages instead and takes
        /// no load mode.
        /// </summary>
        List<User> GetAccountsByName(string name, Enumeration.Load loadWay);
        /// <summary>
        /// Returns only the name string, for callers that need no full User.
        /// </summary>
        string GetTrueNameByUserId(int userId);
        /// <summary>
        /// Returns UserOrgMap entries for an org id rather than User objects.
        /// </summary>
        List<UserOrgMap> GetAccountsByOrgId(int id, Enumeration.Load loadWay);

        /// <summary>
        /// 显示所有公会信息
        /// </summary>
        List<Org> SelectAllInfo();

        /// <summary>
        /// 显示用户资料信息
        /// </summary>
        Profile GetProfileInfo(int userid);

        /// <summary>
        /// 取出RSS订阅地址不为空的用户
        /// </summary>
        List<User> GetRssAddressUser();

        /// <summary>
        /// 信息业务层 
        /// </summary>
        Approve GetMessagesInfo(int userid);

        /// <summary>
        /// Takes an org id, not a user id, and returns a single count.
        /// </summary>
        int GetOnlineNumByOrg(int orgId);
        /// <summary>
        /// Sets the RSS address and its blog source together for one user in one call.
        /// </summary>
        void UpdateRssAddressByUserId(int userId, string rssAddress, string blogSource);
        void UpdateLastLoginDate(int userId);
        string GetRoleNameByUserId(int userId);
        /// <summary>
        /// Returns ids only, unlike the GetAccountsByName overloads, which return User objects.
        /// </summary>
        List<int> GetAccountIdsByName(string name);

        /// <summary>
        /// 根据基本条件查找多少条记录
        /// </summary>
        int GetAccountCountByBasicInfo(string city, int sex);

        /// <summary>
        /// Paged name search: currentCount and countSize pick the page, and no Enumeration.Load
        /// argument is taken.
        /// </summary>
        List<User> GetAccountsByName(string name,int currentCount, int countSize);

        /// <summary>
        /// 根据基本条件查找
        /// </summary>
        /// <param name="city">城市</param>
        /// <param name="sex">性别</param>
        List<User> GetAccountsByBasicInfo(string city, int sex, int currentCount, int countSize);

        /// <summary>
        /// Takes a single user id and returns a list of User objects.
        /// </summary>
        List<User> GetRandomUser(int userId);

        /// <summary>
        /// 根据用户ID取得用户联系方式
        /// </summary>
        Contact GetContact(int userId);

        /// <summary>
        /// 根据email获取记录条数
        /// </summary>
        int GetCountByEmail(string email);

        /// <summary>
        /// 通过用户信息选择性地更新个人资料与联系方式
        /// </summary>
        void UppdateDefaultProfileAndContact_Userid(int userId);

        /// <summary>
        /// Each profile value is followed by a nullable bool flag that belongs to it, in the same
        /// order throughout. Birthday is a non-nullable DateTime, so a date must be passed even
        /// when its flag is null or false. The method returns a string result.
        /// </summary>
        string UpdateBaseInfo(int userId,
                              string gender, bool? ckGender,
                              DateTime Birthday, bool? ckBirthday,
                              string Constellation, bool? ckConstellation,
                              string Zodia, bool? ckZodia,
                              string BloodType, bool? ckBloodType,
                              string Hometown, bool? ckHometown,
                              string Body, bool? ckBody,
                              string Emotional, bool? ckEmotional,
                              string DatingPurpose, bool? ckDatingPurpose,
                              string CurrentStatus, bool? ckCurrentStatus);
        /// <summary>
        /// 用于插入用户常玩游戏
        /// </summary>
        void AddUserGameMapInfo(int userid, int gameid);

        /// <summary>
        /// 更新用户礼包地址
        /// </summary>
        void UpdateUserGameMap(int userId, int gameId);
    }
}
