/*
 * Maps an org to a game by id and also stores GameName. Game is the navigation matched to GameId.
 */
using System;

namespace RenneDor.Ezsocio.DataEntities
{
    public class OrgGameMap
    {
        public int Id { get; set; }
        public int OrgId { get; set; }
        public int GameId { get; set; }
        public string GameName { get; set; }
        public DateTime CreateTime { get; set; }
        public Game Game { get; set; }
    }
}
