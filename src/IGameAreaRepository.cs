/*
 * Reads the list of GameArea records for one game id.
 */
using System.Collections.Generic;
using RenneDor.Ezsocio.DataEntities;

namespace RenneDor.Ezsocio.DataProvider
{
    public interface IGameAreaRepository
    {
        List<GameArea> GetGameAreaByGameId(int gameId);
    }
}
