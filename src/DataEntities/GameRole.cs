/*
 * A role name tied to a user, game, server and org. GetRoleNameByUserId returns the first RoleName
 * found for a UserId.
 */
namespace RenneDor.Ezsocio.DataEntities
{
    public class GameRole
    {
        public int Id { get; set; }
        public int UserId { get; set; }
        public int GameId { get; set; }
        public int ServerId { get; set; }
        public int OrgId { get; set; }
        public string RoleName { get; set; }
    }
}
