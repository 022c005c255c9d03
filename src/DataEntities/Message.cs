/*
 * A message row for one UserId with an integer Type, content, an IsRead flag and a creation time.
 */
using System;

namespace RenneDor.Ezsocio.DataEntities
{
    public class Message
    {
        public int Id { get; set; }
        public int UserId { get; set; }
        public int Type { get; set; }
        public string Content { get; set; }
        public bool IsRead { get; set; }
        public DateTime CreateTime { get; set; }
    }
}
