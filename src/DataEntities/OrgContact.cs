/*
 * Contact strings for one OrgId (QQ, YY and Email), with each row keyed by its own Id.
 */
namespace RenneDor.Ezsocio.DataEntities
{
    public class OrgContact
    {
        public int Id { get; set; }
        public int OrgId { get; set; }
        public string QQ { get; set; }
        public string YY { get; set; }
        public string Email { get; set; }
    }
}
