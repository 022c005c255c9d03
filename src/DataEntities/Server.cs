/*
 * A server row placed under a game and an area by id, with a name, BigArea text and a creation
 * time.
 */
using System;

namespace RenneDor.Ezsocio.DataEntities
{
    public class Server
    {
        public int Id { get; set; }
        public int GameId { get; set; }
        public int AreaId { get; set; }
        public string Name { get; set; }
        public string BigArea { get; set; }
        public DateTime CreateTime { get; set; }
    }
}
