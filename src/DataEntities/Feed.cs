/*
 * A feed row holding two user ids (UserId and ActorId), ActorName text, the integers CId, Type and
 * Category, content and a creation time.
 */
using System;

namespace RenneDor.Ezsocio.DataEntities
{
    public class Feed
    {
        public int Id { get; set; }
        public int UserId { get; set; }
        public int ActorId { get; set; }
        public string ActorName { get; set; }
        public int CId { get; set; }
        public int Type { get; set; }
        public int Category { get; set; }
        public string Content { get; set; }
        public DateTime CreateTime { get; set; }
    }
}
