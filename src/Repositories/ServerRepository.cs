/*
 * Reads game servers for a game, an area, an org or a name, plus the users who hold a game role on
 * a server. All queries run against the shared DataContext and return lists or single rows, with
 * no writes.
 */
using System.Collections.Generic;
using System.Linq;
using RenneDor.Ezsocio.DataEntities;

namespace RenneDor.Ezsocio.DataProvider
{
    public class ServerRepository(DataContext db) : IServerRepository
    {
        public List<Server> GetServerInfo(int gameid) => db.Servers.Where(s => s.GameId == gameid).ToList();

        public List<Server> GetServerInfo() => db.Servers.ToList();

        /// <summary>
        /// Picks the first server linked to the org through an OrgServerMaps row, or null when
        /// there is none.
        /// </summary>
        public Server GetServerByOrgID(int orgID) => db.Servers.FirstOrDefault(s => db.OrgServerMaps.Any(m => m.OrgId == orgID && m.ServerId == s.Id));

        public List<Server> GetServersByGameId(int gameId) => GetServerInfo(gameId);

        public List<Server> GetServersByAreaId(int areaId) => db.Servers.Where(s => s.AreaId == areaId).ToList();

        public Server GetServer(int serverId) => db.Servers.FirstOrDefault(s => s.Id == serverId);

        /// <summary>
        /// Finds users with at least one GameRoles row on the server. They are ordered by Id and
        /// paged by row offset.
        /// </summary>
        public List<User> GetUsersByServerId(int serverId, int startIndex, int count) =>
            db.Users.Where(u => db.GameRoles.Any(r => r.ServerId == serverId && r.UserId == u.Id)).OrderBy(u => u.Id).Skip(startIndex).Take(count).ToList();

        /// <summary>
        /// Matches names by substring, so "dragon" finds any server whose name contains it.
        /// </summary>
        public List<int> GetServerIDSByName(string name) => db.Servers.Where(s => s.Name.Contains(name)).Select(s => s.Id).ToList();

        public List<Server> GetServerByName(string name, int currentCount, int countSize) => db.Servers.Where(s => s.Name.Contains(name)).OrderBy(s => s.Id).Skip(currentCount).Take(countSize).ToList();
    }
}
