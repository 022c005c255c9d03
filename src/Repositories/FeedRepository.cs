/*
 * Stores activity feeds as one row per recipient and reads a user's timeline newest first. AddFeed
 * fans one event out to the actor and each friend; every read goes through Feeds, which filters by
 * recipient and orders by descending Id before any paging.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using RenneDor.Ezsocio.DataEntities;

namespace RenneDor.Ezsocio.DataProvider
{
    public class FeedRepository(DataContext db) : IFeedRepository
    {
        public void AddFeed(int currentUserID, string currentUserTrueName, int cid, List<int> friendIDs, int type, int category, string content, DateTime createTime)
        {
            // Prepend adds the actor's own copy first; e.g. actor 3 with friends [5, 9] yields
            // three rows for users 3, 5 and 9, all with ActorId 3. A friend id repeated in the
            // list gets one row per occurrence.
            db.Feeds.AddRange(friendIDs.Prepend(currentUserID).Select(id => new Feed { UserId = id, ActorId = currentUserID, ActorName = currentUserTrueName, CId = cid, Type = type, Category = category, Content = content, CreateTime = createTime }));
            db.SaveChanges();
        }

        public List<Feed> FindAllFeeds(int userID) => Feeds(userID).ToList();

        public List<Feed> FindAllFeeds(int userID, int startIndex, int Count) => Feeds(userID).Skip(startIndex).Take(Count).ToList();

        public List<Feed> FindFeeds(int userID, int category) => FindFeeds(userID, category, 0, int.MaxValue);

        public List<Feed> FindFeeds(int userID, int category, int startIndex, int Count) => Feeds(userID).Where(f => f.Category == category).Skip(startIndex).Take(Count).ToList();

        public List<Feed> FindHimSelfFeeds(int userId, int startIndex, int count) => Feeds(userId).Where(f => f.ActorId == userId).Skip(startIndex).Take(count).ToList();

        public bool DeleteFeedById(int feedID) => db.Feeds.Where(f => f.Id == feedID).ExecuteDelete() > 0;

        private IQueryable<Feed> Feeds(int userID) => db.Feeds.Where(f => f.UserId == userID).OrderByDescending(f => f.Id);
    }
}
