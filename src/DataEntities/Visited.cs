/*
 * A row pairing UserId with VisitedId, with an integer Type and a VisitTime.
 */
using System;

namespace RenneDor.Ezsocio.DataEntities
{
    public class Visited
    {
        public int Id { get; set; }
        public int UserId { get; set; }
        public int VisitedId { get; set; }
        public int Type { get; set; }
        public DateTime VisitTime { get; set; }
    }
}
