/*
 * A status text for one UserId; AddStatus sets CreateTime on insert.
 */
using System;

namespace RenneDor.Ezsocio.DataEntities
{
    public class UserStatus
    {
        public int Id { get; set; }
        public int UserId { get; set; }
        public string Content { get; set; }
        public DateTime CreateTime { get; set; }
    }
}
