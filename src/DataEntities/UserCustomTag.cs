/*
 * Links a UserId to a TagId; Tag is the navigation for that id.
 */
namespace RenneDor.Ezsocio.DataEntities
{
    public class UserCustomTag
    {
        public int Id { get; set; }
        public int UserId { get; set; }
        public int TagId { get; set; }
        public Tag Tag { get; set; }
    }
}
