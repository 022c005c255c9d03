/*
 * Logs visits and answers who visited whom, by type, plus the most visited users and orgs in a
 * date window. Rows picks either the visitors of an id or the visits an id made, newest first, and
 * the list, paging and count methods reuse it. Hot groups visits by visited id and ranks them by
 * visit count, and the hot methods load the matching users or orgs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using RenneDor.Ezsocio.DataEntities;

namespace RenneDor.Ezsocio.DataProvider
{
    public class VisitedRepository(DataContext db) : IVisitedRepository
    {
        /// <summary>
        /// Visit types used for the hot lists: 3 ranks users, 4 ranks orgs.
        /// </summary>
        private const int MemberType = 3, GuildType = 4;

        public bool AddVisitor(Visited visitor)
        {
            // Any VisitTime set by the caller is replaced with the current local time.
            visitor.VisitTime = DateTime.Now;
            db.Visiteds.Add(visitor);
            return db.SaveChanges() > 0;
        }

        public List<Visited> FindVisitor(int userID, int type) => Rows(userID, type, true).ToList();

        public List<Visited> FindVisited(int userID, int type) => Rows(userID, type, false).ToList();

        public List<Visited> GetTopVisitor(int userID, int type, int top) => Rows(userID, type, true).Take(top).ToList();

        public int GetVisitorCount(int userID, int type) => Rows(userID, type, true).Count();

        public int GetVisitedCount(int userID, int type) => Rows(userID, type, false).Count();

        public List<Visited> GetVisited(int userId, int type, int startIndex, int count) => Rows(userId, type, false).Skip(startIndex).Take(count).ToList();

        public List<Visited> GetVisitor(int userID, int type, int startIndex, int count) => Rows(userID, type, true).Skip(startIndex).Take(count).ToList();

        /// <summary>
        /// Deletes every visit that userId made to visitedId, whatever its type.
        /// </summary>
        public void DeleteVisitor(int userId, int visitedId) => db.Visiteds.Where(v => v.UserId == userId && v.VisitedId == visitedId).ExecuteDelete();

        /// <summary>
        /// int.MaxValue makes Take keep every ranked user.
        /// </summary>
        public List<User> GetHotUser(DateTime startDate, DateTime endDate) => GetHotUser(startDate, endDate, int.MaxValue);

        /// <summary>
        /// Each ranked id is turned into its User row with First. Two visits to b and one to a give
        /// b, then a.
        /// </summary>
        public List<User> GetHotUser(DateTime startDate, DateTime endDate, int count) => Hot(MemberType, startDate, endDate).Take(count).Select(id => db.Users.First(u => u.Id == id)).ToList();

        public List<Org> GetHotOrg(DateTime startDate, DateTime endDate, int count) => Hot(GuildType, startDate, endDate).Take(count).Select(id => db.Orgs.First(o => o.Id == id)).ToList();

        public int GetVisitedCount(int cId, int cidType, DateTime startDate, DateTime endDate) => db.Visiteds.Count(v => v.VisitedId == cId && v.Type == cidType && v.VisitTime >= startDate && v.VisitTime <= endDate);

        /// <summary>
        /// Pages the visitors of userID newest first and returns the visiting users, one entry per
        /// visit, so repeat visitors repeat.
        /// </summary>
        public List<User> GetVisitorList(int userID, int type, int startIndex, int count) => Rows(userID, type, true).Skip(startIndex).Take(count).Select(v => db.Users.First(u => u.Id == v.UserId)).ToList();

        /// <summary>
        /// With visitor true, it matches VisitedId, so the rows are visits made to id. With visitor
        /// false, it matches UserId, so the rows are visits made by id. Both sorts are by Id
        /// descending.
        /// </summary>
        private IQueryable<Visited> Rows(int id, int type, bool visitor) => db.Visiteds.Where(v => (visitor ? v.VisitedId : v.UserId) == id && v.Type == type).OrderByDescending(v => v.Id);

        /// <summary>
        /// Dates are inclusive on both ends, and the keys come out most visited first.
        /// </summary>
        private IQueryable<int> Hot(int type, DateTime from, DateTime to) => db.Visiteds.Where(v => v.Type == type && v.VisitTime >= from && v.VisitTime <= to).GroupBy(v => v.VisitedId).OrderByDescending(g => g.Count()).Select(g => g.Key);
    }
}
