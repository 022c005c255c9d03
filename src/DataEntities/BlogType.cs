/*
 * Links a BlogId to a source. BlogRepository compares CType with SourceType values and CId with an
 * org or server id.
 */
using System;

namespace RenneDor.Ezsocio.DataEntities
{
    public class BlogType
    {
        public int Id { get; set; }
        public int BlogId { get; set; }
        public int CId { get; set; }
        public int CType { get; set; }
        public DateTime UpdateTime { get; set; }
    }
}
