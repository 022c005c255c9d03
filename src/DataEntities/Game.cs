/*
 * A game row with a name and a creation time, referenced elsewhere by GameId.
 */
using System;

namespace RenneDor.Ezsocio.DataEntities
{
    public class Game
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public DateTime CreateTime { get; set; }
    }
}
