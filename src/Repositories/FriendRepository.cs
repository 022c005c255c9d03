/*
 * Manages directed friendship rows, where each row links UserId to FriendId. Link selects the
 * one-way pair used by existence checks, deletes, group moves and confirmation, while IsFriend
 * accepts a confirmed row in either direction; listing goes through Friends, which loads the
 * friend's user record and orders by Id for paging.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using RenneDor.Ezsocio.DataEntities;

namespace RenneDor.Ezsocio.DataProvider
{
    public class FriendRepository(DataContext db) : IFriendRepository
    {
        public bool Exist(int userID, int friendID) => Link(userID, friendID).Any();

        public void Delete(int userID, int friendID) => Link(userID, friendID).ExecuteDelete();

        public void UpdateGroupSetting(int userID, int friendID, int newGroupID) => Link(userID, friendID).ExecuteUpdate(s => s.SetProperty(f => f.GroupId, newGroupID));

        /// <summary>
        /// A null or empty keyword returns the full list; otherwise a friend matches when the
        /// keyword occurs in their TrueName or Email.
        /// </summary>
        public List<Friendship> GetFriends(int userID, string kw) => string.IsNullOrEmpty(kw) ? GetFriends(userID) : Friends(userID).Where(f => f.Friend.TrueName.Contains(kw) || f.Friend.Email.Contains(kw)).ToList();

        public List<Friendship> GetFriends(int userId, int startIndex, int count) => Friends(userId).Skip(startIndex).Take(count).ToList();

        public List<Friendship> GetFriends(int userId) => Friends(userId).ToList();

        public int GetFriendsCount(int userId) => Friends(userId).Count();

        public List<Friendship> GetConfirmedFriends(int userID) => Friends(userID).Where(f => f.Confirmed).ToList();

        public bool IsFriend(int myID, int friendID) => db.Friendships.Any(f => f.Confirmed && (f.UserId == myID && f.FriendId == friendID || f.UserId == friendID && f.FriendId == myID));

        /// <summary>
        /// Only a pending row is touched, so confirming an already confirmed or missing link
        /// changes nothing and leaves the note as it was.
        /// </summary>
        public void Through(int userID, int friendID, string note) => Link(userID, friendID).Where(f => !f.Confirmed).ExecuteUpdate(s => s.SetProperty(f => f.Confirmed, true).SetProperty(f => f.Note, note));

        public Friendship Insert(Friendship friend)
        {
            // Insert stamps the creation time; AddFriendship, when called directly, saves the
            // object without setting it.
            friend.CreateTime = DateTime.Now;
            AddFriendship(friend);
            return friend;
        }

        public List<Friendship> GetFriendsByFriendNameAndUserId(int userId, string friendName, int startIndex, int count) => Friends(userId).Where(f => f.Friend.TrueName.Contains(friendName)).Skip(startIndex).Take(count).ToList();

        public int GetFriendsCountByFriendName(int userId, string friendName) => Friends(userId).Count(f => f.Friend.TrueName.Contains(friendName));

        public void AddFriendship(Friendship friend)
        {
            db.Friendships.Add(friend);
            db.SaveChanges();
        }

        private IQueryable<Friendship> Link(int userId, int friendId) => db.Friendships.Where(f => f.UserId == userId && f.FriendId == friendId);

        private IQueryable<Friendship> Friends(int userId) => db.Friendships.Include(f => f.Friend).Where(f => f.UserId == userId).OrderBy(f => f.Id);
    }
}
