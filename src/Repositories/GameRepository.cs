/*
 * Queries games, their servers and the user and org mappings to them. Name searches share Named,
 * which filters by substring and orders by Id; server lookups are handed to a ServerRepository
 * built on the same DataContext.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using RenneDor.Ezsocio.DataEntities;
using RenneDor.Ezsocio.DataProvider.Enumeration;

namespace RenneDor.Ezsocio.DataProvider
{
    public class GameRepository(DataContext db) : IGameRepository
    {
        public UserGameMap AddGameForUser(Game game, int userId)
        {
            // An existing game is reused only on an exact name match; otherwise a new Game holding
            // just the name and the current time is built and saved along with the map.
            UserGameMap map = new UserGameMap { UserId = userId, Game = db.Games.FirstOrDefault(g => g.Name == game.Name) ?? new Game { Name = game.Name, CreateTime = DateTime.Now } };
            // Attach marks entities whose generated key is unset as Added and the rest as
            // Unchanged, so an existing game is not inserted again.
            db.Attach(map);
            db.SaveChanges();
            return map;
        }

        public void DeleteGameForUser(int userGameId) => db.UserGameMaps.Where(m => m.Id == userGameId).ExecuteDelete();

        public List<Game> GetAllGames() => db.Games.ToList();

        public List<Server> GetServerInfo() => new ServerRepository(db).GetServerInfo();

        public List<Server> GetServerInfo(int gameid) => new ServerRepository(db).GetServerInfo(gameid);

        public List<Server> GetServerInfo2(int gameid, string bigarea) => db.Servers.Where(s => s.GameId == gameid && s.BigArea == bigarea).ToList();

        /// <summary>
        /// Latest sorts by newest CreateTime and Popular by how many user maps point at the game,
        /// each replacing Named's order; ThenBy(Id) breaks ties so pages stay stable, e.g. two
        /// games with five players each come out lowest Id first.
        /// </summary>
        public List<Game> GetGamesByName(string name, int startIndex, int count, Sort sort) =>
            (sort == Sort.Latest ? Named(name).OrderByDescending(g => g.CreateTime) : sort == Sort.Popular ? Named(name).OrderByDescending(g => db.UserGameMaps.Count(m => m.GameId == g.Id)) : Named(name))
                .ThenBy(g => g.Id).Skip(startIndex).Take(count).ToList();

        public Game GetGame(int gameId) => db.Games.FirstOrDefault(g => g.Id == gameId);

        public List<UserGameMap> GetGamesbyUserId(int userId) => db.UserGameMaps.Where(m => m.UserId == userId).ToList();

        /// <summary>
        /// Normal loads each map's Game; any other Load value returns the maps without it.
        /// </summary>
        public List<OrgGameMap> GetGamesbyOrgId(int OrgId, Load loadWay) =>
            (loadWay == Load.Normal ? db.OrgGameMaps.Include(m => m.Game) : db.OrgGameMaps.AsQueryable()).Where(m => m.OrgId == OrgId).ToList();

        public int GetGamesCountByName(string name) => Named(name).Count();

        public Game GetTop1GameInfo() => db.Games.OrderBy(g => g.Id).FirstOrDefault();

        public Server GetTop1Server(int gameid) => db.Servers.Where(s => s.GameId == gameid).OrderByDescending(s => s.Id).FirstOrDefault();

        public Game GetGamesByOrgID(int orgID) => db.OrgGameMaps.Where(m => m.OrgId == orgID).Select(m => m.Game).FirstOrDefault();

        public List<int> GetGameIDSByName(string name) => Named(name).Select(g => g.Id).ToList();

        /// <summary>
        /// A game matches when its own name or any of its servers' names contains the text.
        /// </summary>
        public List<Game> GetGamesByName(string gameOrServerName, int currentCount, int countSize) =>
            db.Games.Where(g => g.Name.Contains(gameOrServerName) || db.Servers.Any(s => s.GameId == g.Id && s.Name.Contains(gameOrServerName)))
                .OrderBy(g => g.Id).Skip(currentCount).Take(countSize).ToList();

        public Server GetServer(int serverid) => new ServerRepository(db).GetServer(serverid);

        private IOrderedQueryable<Game> Named(string name) => db.Games.Where(g => g.Name.Contains(name)).OrderBy(g => g.Id);
    }
}
