/*
 * Links OrgId to OrgFriendId with a Confirmed flag and a creation time.
 */
using System;

namespace RenneDor.Ezsocio.DataEntities
{
    public class OrgFriendship
    {
        public int Id { get; set; }
        public int OrgId { get; set; }
        public int OrgFriendId { get; set; }
        public bool Confirmed { get; set; }
        public DateTime CreateTime { get; set; }
    }
}
