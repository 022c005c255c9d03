/*
 * Stores and reads game roles through the shared DataContext, keyed mostly by user id. The private
 * Of query filters roles by user, and the lookups and bulk updates build on it. Added and updated
 * roles are saved at once, while UpdateOrdId writes straight to the database.
 */
using System.Linq;
using Microsoft.EntityFrameworkCore;
using RenneDor.Ezsocio.DataEntities;

namespace RenneDor.Ezsocio.DataProvider
{
    public class RoleRepository(DataContext db) : IRoleRepository
    {
        public bool CreateRole(GameRole gameRole)
        {
            db.GameRoles.Add(gameRole);
            // True when SaveChanges reports at least one written row.
            return db.SaveChanges() > 0;
        }

        public bool UpdateGameRole(GameRole gameRole)
        {
            db.Update(gameRole);
            return db.SaveChanges() > 0;
        }

        /// <summary>
        /// Takes the first role found for the user, or null when the user has none.
        /// </summary>
        public GameRole GetRoleGame(int userId) => Of(userId).FirstOrDefault();

        /// <summary>
        /// Falls back to 0 when the user has no role.
        /// </summary>
        public int GetServerIdByUserId(int userId) => GetRoleGame(userId)?.ServerId ?? 0;

        /// <summary>
        /// ExecuteUpdate sets OrgId on every role of the user in one statement, with no
        /// SaveChanges, and does not refresh entities already tracked by db.
        /// </summary>
        public void UpdateOrdId(int userid, int orgid) => Of(userid).ExecuteUpdate(s => s.SetProperty(r => r.OrgId, orgid));

        /// <summary>
        /// Returns true when the name is still free in that game, that is when no role of the game
        /// has it.
        /// </summary>
        public bool validateRoleName(string rolename, int gameid) => !db.GameRoles.Any(r => r.GameId == gameid && r.RoleName == rolename);

        public bool IsExist(int userId) => Of(userId).Any();

        private IQueryable<GameRole> Of(int userId) => db.GameRoles.Where(r => r.UserId == userId);
    }
}
