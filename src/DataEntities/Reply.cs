/*
 * A reply row tied to a comment through CommentId, which also carries a CId/CType pair, a UserId,
 * text and a creation time.
 */
using System;

namespace RenneDor.Ezsocio.DataEntities
{
    public class Reply
    {
        public int Id { get; set; }
        public int CommentId { get; set; }
        public int CId { get; set; }
        public int CType { get; set; }
        public int UserId { get; set; }
        public string Content { get; set; }
        public DateTime CreateTime { get; set; }
    }
}
