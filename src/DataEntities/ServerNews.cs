/*
 * A news row for one ServerId, with the integers CID, TagType and TagId, a title, content, an
 * integer Access and a creation time.
 */
using System;

namespace RenneDor.Ezsocio.DataEntities
{
    public class ServerNews
    {
        public int Id { get; set; }
        public int CID { get; set; }
        public int TagType { get; set; }
        public int TagId { get; set; }
        public int ServerId { get; set; }
        public string Title { get; set; }
        public string Content { get; set; }
        public int Access { get; set; }
        public DateTime CreateTime { get; set; }
    }
}
