/*
 * Links a UserId to a GameId; Game is the navigation for that id.
 */
namespace RenneDor.Ezsocio.DataEntities
{
    public class UserGameMap
    {
        public int Id { get; set; }
        public int UserId { get; set; }
        public int GameId { get; set; }
        public Game Game { get; set; }
    }
}
