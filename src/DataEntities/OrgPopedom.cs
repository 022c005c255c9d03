/*
 * An Access value for one Category, held by one UserId within one OrgId, keyed by its own Id.
 */
namespace RenneDor.Ezsocio.DataEntities
{
    public class OrgPopedom
    {
        public int Id { get; set; }
        public int OrgId { get; set; }
        public int UserId { get; set; }
        public int Category { get; set; }
        public int Access { get; set; }
    }
}
