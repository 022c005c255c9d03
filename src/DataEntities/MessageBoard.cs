/*
 * A board entry from FromId to ToId with an integer Type, text, an IsRead flag and a creation
 * time.
 */
using System;

namespace RenneDor.Ezsocio.DataEntities
{
    public class MessageBoard
    {
        public int Id { get; set; }
        public int FromId { get; set; }
        public int ToId { get; set; }
        public int Type { get; set; }
        public string Content { get; set; }
        public bool IsRead { get; set; }
        public DateTime CreateTime { get; set; }
    }
}
