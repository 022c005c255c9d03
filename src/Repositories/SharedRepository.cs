/*
 * Stores shares and lists them either for one user or for that user's confirmed friends. The
 * private Shareds query chooses between those two filters and sorts newest first. The paged and
 * count methods reuse it, so a page and its count always cover the same rows. Shares are added
 * through SaveChanges and removed by a direct delete.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using RenneDor.Ezsocio.DataEntities;

namespace RenneDor.Ezsocio.DataProvider
{
    public class SharedRepository(DataContext db) : ISharedRepository
    {
        public List<Shared> GetUserShareds(int userid, int startIndex, int count) => Shareds(userid, false).Skip(startIndex).Take(count).ToList();

        public List<Shared> GetFriendShareds(int userid, int startIndex, int count) => Shareds(userid, true).Skip(startIndex).Take(count).ToList();

        public Shared GetSharedInfo(int sharedId) => db.Shareds.FirstOrDefault(s => s.Id == sharedId);

        public Shared AddShared(int userId, string userName, int firstUserId, string firstUserName, int sourceId, int type, string title, string content, DateTime sharedDate)
        {
            // Entity hands back the instance EF now tracks, so the caller gets the saved row after
            // SaveChanges.
            Shared shared = db.Shareds.Add(new Shared { UserId = userId, UserName = userName, FirstUserId = firstUserId, FirstUserName = firstUserName, SourceId = sourceId, Type = type, Title = title, Content = content, SharedDate = sharedDate }).Entity;
            db.SaveChanges();
            return shared;
        }

        /// <summary>
        /// True when a share with that id was removed.
        /// </summary>
        public bool DeleteShared(int sharedId) => db.Shareds.Where(s => s.Id == sharedId).ExecuteDelete() > 0;

        /// <summary>
        /// Counts how often one source item of a given type has been shared.
        /// </summary>
        public int GetSharedCount(int sourceId, int sharedType) => db.Shareds.Count(s => s.SourceId == sourceId && s.Type == sharedType);

        public int GetUserSharedsCount(int userid) => Shareds(userid, false).Count();

        public int GetFriendSharedsCount(int userid) => Shareds(userid, true).Count();

        /// <summary>
        /// With friends true, it keeps shares whose author is a confirmed friend of userid, that is
        /// a Friendships row from userid to that author. With friends false, it keeps only the
        /// user's own shares. Either way it sorts by Id descending, newest first.
        /// </summary>
        private IQueryable<Shared> Shareds(int userid, bool friends) => db.Shareds.Where(s => friends ? db.Friendships.Any(f => f.UserId == userid && f.Confirmed && f.FriendId == s.UserId) : s.UserId == userid).OrderByDescending(s => s.Id);
    }
}
