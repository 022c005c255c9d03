/*
 * An Org row tied to a game and a server by id. It holds a creator id, description, URL, status
 * text, announcements and a logo string. SelectAllInfo returns every row.
 */
using System;

namespace RenneDor.Ezsocio.DataEntities
{
    public class Org
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public int GameId { get; set; }
        public int ServerId { get; set; }
        public string Description { get; set; }
        public string Url { get; set; }
        public DateTime CreateTime { get; set; }
        public int CreatorId { get; set; }
        public string Status { get; set; }
        public string Announcements { get; set; }
        public string Logo { get; set; }
    }
}
