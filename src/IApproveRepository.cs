/*
 * Defines storage for Approve records: duplicate checks, inserting, deleting, status and operate
 * flags, per-recipient counts and paged lists. Most reads key on the recipient's user id. Paging
 * comes in two argument shapes: currentCount with CountSize, and pageSize with pageCount.
 */
using System.Collections.Generic;
using RenneDor.Ezsocio.BusinessObjects;
using RenneDor.Ezsocio.DataEntities;

namespace RenneDor.Ezsocio.DataProvider
{
    public interface IApproveRepository
    {
        /// <summary>
        /// 判断是否已存在同样的请求
        /// </summary>
        /// <param name="fromUserId">来自userid</param>
        /// <param name="toUserId">目的userid</param>
        /// <param name="type">类型</param>
        bool Exist( int fromUserId, int toUserId, int type);

        /// <summary>
        /// 改变请求状态 不同意请isNew=false;
        /// </summary>
        void ChangeStatus(int msgID, bool isNew);

        void Delete(int msgID);

        void Insert(Approve message);

        /// <summary>
        /// Takes a user id, not a message id, unlike ChangeStatus and Delete.
        /// </summary>
        void UpdateIsNew(int userId);
        List<Approve> GetMessagesByType(int userID,int messageType);

        Approve GetToMessage(int id);

        /// <summary>
        /// Totals for one recipient; NewMessageCount returns the count of new items only.
        /// </summary>
        int MessagesCount(int toUserId);

        int NewMessageCount(int toUserId);

        /// <summary>
        /// Paged by currentCount and CountSize, the same shape as GetJoinMessage.
        /// </summary>
        List<Approve> FriendMessages(int toUserId, int currentCount, int CountSize);

        /// <summary>
        /// Passes pageSize before pageCount, a different order from the currentCount-then-size
        /// methods.
        /// </summary>
        List<Approve> GetApprovesByToId(int toId, int pageSize, int pageCount);

        int GetApproveCountByToId(int toId);

        int GetNewApproveCountByToId(int toId);

        /// <summary>
        /// 获取通知信息
        /// </summary>
        List<Approve> GetJoinMessage(int toUserId, int currentCount, int CountSize);

        /// <summary>
        /// 帐务系统 个人通知管理中的信息
        /// </summary>
        Approve GetMessagesInfo(int userid);

        /// <summary>
        /// Sets an integer operate value on one message, found by its id.
        /// </summary>
        void UpdateOperate(int msgId, int operate);
    }
}
