/*
 * Maps OrgId to ServerId and stores OrgName and ServerName next to the ids.
 */
namespace RenneDor.Ezsocio.DataEntities
{
    public class OrgServerMap
    {
        public int Id { get; set; }
        public int OrgId { get; set; }
        public string OrgName { get; set; }
        public int ServerId { get; set; }
        public string ServerName { get; set; }
    }
}
