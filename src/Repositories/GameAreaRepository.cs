/*
 * Lists the areas belonging to one game, read straight from the GameAreas table with no ordering.
 */
using System.Collections.Generic;
using System.Linq;
using RenneDor.Ezsocio.DataEntities;

namespace RenneDor.Ezsocio.DataProvider
{
    public class GameAreaRepository(DataContext db) : IGameAreaRepository
    {
        public List<GameArea> GetGameAreaByGameId(int gameId) => db.GameAreas.Where(a => a.GameId == gameId).ToList();
    }
}
