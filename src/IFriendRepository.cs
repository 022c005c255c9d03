/*
 * Defines friendship storage: existence and friend checks, removal, moving a friend between
 * groups, keyword and name searches, paged lists with totals, confirmed-only lists, approval and
 * inserting Friendship records. Calls that involve two users take the owner's id first and the
 * other user's id second.
 */
using System.Collections.Generic;
using RenneDor.Ezsocio.DataEntities;

namespace RenneDor.Ezsocio.DataProvider
{
    public interface IFriendRepository
    {
        bool Exist(int userID, int friendID);
        void Delete(int userID, int friendID);
        /// <summary>
        /// Moves friendID to newGroupID within userID's friend list.
        /// </summary>
        void UpdateGroupSetting(int userID, int friendID, int newGroupID);
        /// <summary>
        /// 从userId用户的朋友中，根据好友昵称、email、呢称进行查找
        /// 如果findWhat等于null或者空字符串，那么返回userId的所有好友
        /// </summary>
        List<Friendship> GetFriends(int userID, string kw);

        /// <summary>
        /// 根据用户id返回此用户的好友列表
        /// </summary>
        List<Friendship> GetFriends(int userId, int startIndex, int count);
        /// <summary>
        /// Unpaged overload, and GetFriendsCount returns the total for the paged overload above.
        /// </summary>
        List<Friendship> GetFriends(int userId);
        int GetFriendsCount(int userId);
        /// <summary>
        /// 获取已经被确认的朋友（亦即friendship中的Confirmed字段设置为true）
        /// </summary>
        List<Friendship> GetConfirmedFriends(int userID);
        /// <summary>
        /// 判断myID与friendID之间是否是朋友关系（判断是否在Friendship中记录了一条数据）
        /// </summary>
        bool IsFriend(int myID, int friendID);
        /// <summary>
        /// Takes a note string along with both user ids.
        /// </summary>
        void Through(int userID, int friendID, string note);//通过好友验证

        /// <summary>
        /// 请求成为好友
        /// </summary>
        /// <param name="friend">
        /// UserId:自己的Id
        /// friendID:要成为好友的人的ID
        /// Group_Id:默认为1（默认分组）
        /// </param>
        Friendship Insert(Friendship friend);
        /// <summary>
        /// Paged name search; GetFriendsCountByFriendName takes the same user and name for the
        /// total.
        /// </summary>
        List<Friendship> GetFriendsByFriendNameAndUserId(int userId, string friendName, int startIndex, int count);
        int GetFriendsCountByFriendName(int userId, string friendName);

        /// <summary>
        /// Returns nothing, unlike Insert, which returns a Friendship.
        /// </summary>
        void AddFriendship(Friendship friend);
    }
}
