/*
 * A blog row. BlogRepository filters it by UserId and Access and sorts by CreateTime or ReadCount.
 * Rss queries keep rows with a SourceLink; Hot queries keep only rows without one.
 */
using System;

namespace RenneDor.Ezsocio.DataEntities
{
    public class Blog
    {
        public int Id { get; set; }
        public int UserId { get; set; }
        public string Title { get; set; }
        public string Content { get; set; }
        public DateTime CreateTime { get; set; }
        public int Access { get; set; }
        public DateTime PublishDate { get; set; }
        public string SourceLink { get; set; }
        public int ReadCount { get; set; }
    }
}
