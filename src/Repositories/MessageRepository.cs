/*
 * Stores per-user messages and reads, counts, deletes or marks them read; Of filters by user and,
 * when a type is given, by that type, so a null type covers all.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using RenneDor.Ezsocio.DataEntities;

namespace RenneDor.Ezsocio.DataProvider
{
    public class MessageRepository(DataContext db) : IMessageRepository
    {
        public void AddMessage(Message letter)
        {
            // Creation time is set here, overwriting the caller's value.
            letter.CreateTime = DateTime.Now;
            db.Messages.Add(letter);
            db.SaveChanges();
        }

        public int GetNewMessageCount(int userId, int? type) => Of(userId, type).Count(m => !m.IsRead);

        public int GetMessageCount(int userId, int? type) => Of(userId, type).Count();

        public List<Message> GetMessage(int userId, int? type, int startIndex, int takeCount) => Of(userId, type).OrderBy(m => m.Id).Skip(startIndex).Take(takeCount).ToList();

        /// <summary>
        /// Returns true when at least one listed message was deleted; an empty array deletes none.
        /// </summary>
        public bool DeleteMessage(int[] messageIds) => db.Messages.Where(m => messageIds.Contains(m.Id)).ExecuteDelete() > 0;

        public void ChangeMessageState(int[] messageIds) => db.Messages.Where(m => messageIds.Contains(m.Id)).ExecuteUpdate(s => s.SetProperty(m => m.IsRead, true));

        private IQueryable<Message> Of(int userId, int? type) => db.Messages.Where(m => m.UserId == userId && (type == null || m.Type == type));
    }
}
