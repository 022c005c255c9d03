/*
 * A named group row that belongs to one UserId and has its own Id.
 */
namespace RenneDor.Ezsocio.DataEntities
{
    public class FriendGroup
    {
        public int Id { get; set; }
        public int UserId { get; set; }
        public string Name { get; set; }
    }
}
