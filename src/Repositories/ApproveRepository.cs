/*
 * Stores and pages Approve rows addressed to a user. The private To query filters by ToUserId and
 * orders by Id, so every list, count and page built on it is in ascending Id order. FriendRequest
 * (1) and JoinRequest (2) supply the Type values for the two typed lists. Status changes and
 * deletes run as single statements without loading the row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using RenneDor.Ezsocio.DataEntities;

namespace RenneDor.Ezsocio.DataProvider
{
    public class ApproveRepository(DataContext db) : IApproveRepository
    {
        private const int FriendRequest = 1;
        private const int JoinRequest = 2;

        public bool Exist(int fromUserId, int toUserId, int type) => To(toUserId).Any(a => a.FromUserId == fromUserId && a.Type == type);

        public void ChangeStatus(int msgID, bool isNew) => db.Approves.Where(a => a.Id == msgID).ExecuteUpdate(s => s.SetProperty(a => a.IsNew, isNew));

        public void Delete(int msgID) => db.Approves.Where(a => a.Id == msgID).ExecuteDelete();

        public void Insert(Approve message)
        {
            // New rows start with IsNew set to true and the current local time, whatever values
            // the caller set.
            message.IsNew = true;
            message.CreateTime = DateTime.Now;
            db.Approves.Add(message);
            db.SaveChanges();
        }

        /// <summary>
        /// Clears IsNew on every approve addressed to the user in one statement.
        /// </summary>
        public void UpdateIsNew(int userId) => To(userId).ExecuteUpdate(s => s.SetProperty(a => a.IsNew, false));

        public List<Approve> GetMessagesByType(int userID, int messageType) => To(userID).Where(a => a.Type == messageType).ToList();

        public Approve GetToMessage(int id) => db.Approves.FirstOrDefault(a => a.Id == id);

        public int MessagesCount(int toUserId) => To(toUserId).Count();

        public int NewMessageCount(int toUserId) => To(toUserId).Count(a => a.IsNew);

        /// <summary>
        /// currentCount is a row offset, not a page number. For example, currentCount 5 and
        /// CountSize 5 return the 6th to 10th friend requests.
        /// </summary>
        public List<Approve> FriendMessages(int toUserId, int currentCount, int CountSize) => To(toUserId).Where(a => a.Type == FriendRequest).Skip(currentCount).Take(CountSize).ToList();

        /// <summary>
        /// pageCount counts from 1. For example, pageSize 10 and pageCount 3 skip 20 rows and
        /// return rows 21 to 30.
        /// </summary>
        public List<Approve> GetApprovesByToId(int toId, int pageSize, int pageCount) => To(toId).Skip((pageCount - 1) * pageSize).Take(pageSize).ToList();

        public int GetApproveCountByToId(int toId) => MessagesCount(toId);

        public int GetNewApproveCountByToId(int toId) => NewMessageCount(toId);

        public List<Approve> GetJoinMessage(int toUserId, int currentCount, int CountSize) => To(toUserId).Where(a => a.Type == JoinRequest).Skip(currentCount).Take(CountSize).ToList();

        /// <summary>
        /// Delegates to AccountRepository on the same context, which returns the highest-Id approve
        /// for the user.
        /// </summary>
        public Approve GetMessagesInfo(int userid) => new AccountRepository(db).GetMessagesInfo(userid);

        public void UpdateOperate(int msgId, int operate) => db.Approves.Where(a => a.Id == msgId).ExecuteUpdate(s => s.SetProperty(a => a.Operate, operate));

        private IQueryable<Approve> To(int userId) => db.Approves.Where(a => a.ToUserId == userId).OrderBy(a => a.Id);
    }
}
