/*
 * An area row tied to one game through GameId, with a name.
 */
namespace RenneDor.Ezsocio.DataEntities
{
    public class GameArea
    {
        public int Id { get; set; }
        public int GameId { get; set; }
        public string Name { get; set; }
    }
}
