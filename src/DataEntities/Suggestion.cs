/*
 * A suggestion text from one UserId, with a creation time.
 */
using System;

namespace RenneDor.Ezsocio.DataEntities
{
    public class Suggestion
    {
        public int Id { get; set; }
        public int UserId { get; set; }
        public string Contents { get; set; }
        public DateTime CreateTime { get; set; }
    }
}
