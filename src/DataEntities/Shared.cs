/*
 * A share row holding two id/name pairs (UserId with UserName, FirstUserId with FirstUserName), a
 * SourceId, an integer Type, a title, content and a SharedDate.
 */
using System;

namespace RenneDor.Ezsocio.DataEntities
{
    public class Shared
    {
        public int Id { get; set; }
        public int UserId { get; set; }
        public string UserName { get; set; }
        public int FirstUserId { get; set; }
        public string FirstUserName { get; set; }
        public int SourceId { get; set; }
        public int Type { get; set; }
        public string Title { get; set; }
        public string Content { get; set; }
        public DateTime SharedDate { get; set; }
    }
}
