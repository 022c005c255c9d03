/*
 * Handles message-board posts addressed to an id, each tagged with a MsgBoardType. Board selects
 * posts to a target of one type, and One selects a single post only when both id and type match,
 * so a wrong type makes lookups return null and updates or deletes return false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using RenneDor.Ezsocio.BusinessObjects.Enumeration;
using RenneDor.Ezsocio.DataEntities;

namespace RenneDor.Ezsocio.DataProvider
{
    public class MessageBoardRepository(DataContext db) : IMessageBoardRepository
    {
        public int GetMessageBoardCount(int toId, MsgBoardType msgType) => Board(toId, msgType).Count();

        /// <summary>
        /// A null type counts unread posts of every type; this method filters on MessageType rather
        /// than MsgBoardType.
        /// </summary>
        public int GetNewMessageBoardCount(int toId, MessageType? msgType) => db.MessageBoards.Count(m => m.ToId == toId && !m.IsRead && (msgType == null || m.Type == (int?)msgType));

        public bool DeleteMessageBoard(int msgID, MsgBoardType msgType) => One(msgID, msgType).ExecuteDelete() > 0;

        public MessageBoard PublishMessageBoard(int fromId, int toId, string content, MsgBoardType msgType)
        {
            MessageBoard m = new() { FromId = fromId, ToId = toId, Content = content, Type = (int)msgType, CreateTime = DateTime.Now };
            db.MessageBoards.Add(m);
            db.SaveChanges();
            return m;
        }

        public List<MessageBoard> GetMessageBoard(int id, int startIndex, int takeCount, MsgBoardType msgType) => Board(id, msgType).OrderBy(m => m.Id).Skip(startIndex).Take(takeCount).ToList();

        public MessageBoard GetPointMessageBoard(int msgID, MsgBoardType msgType) => One(msgID, msgType).FirstOrDefault();

        public bool UpdateMessageBoardReadStatus(int msgID, MsgBoardType msgType) => One(msgID, msgType).ExecuteUpdate(s => s.SetProperty(m => m.IsRead, true)) > 0;

        /// <summary>
        /// Uses the same filter and Id order as GetMessageBoard, so passing the same start and
        /// count marks exactly the User-type page that was shown as read.
        /// </summary>
        public void UpdateMessageBoardReadStatus(int id, int startIndex, int takeCount) => Board(id, MsgBoardType.User).OrderBy(m => m.Id).Skip(startIndex).Take(takeCount).ExecuteUpdate(s => s.SetProperty(m => m.IsRead, true));

        private IQueryable<MessageBoard> Board(int id, MsgBoardType type) => db.MessageBoards.Where(m => m.ToId == id && m.Type == (int)type);

        private IQueryable<MessageBoard> One(int id, MsgBoardType type) => db.MessageBoards.Where(m => m.Id == id && m.Type == (int)type);
    }
}
