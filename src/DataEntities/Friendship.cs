/*
 * Links UserId to FriendId with a GroupId, a Confirmed flag, a note and a time. Friend is the
 * navigation matched to FriendId by EF naming convention.
 */
using System;

namespace RenneDor.Ezsocio.DataEntities
{
    public class Friendship
    {
        public int Id { get; set; }
        public int UserId { get; set; }
        public int FriendId { get; set; }
        public int GroupId { get; set; }
        public bool Confirmed { get; set; }
        public string Note { get; set; }
        public DateTime CreateTime { get; set; }
        public User Friend { get; set; }
    }
}
