/*
 * A role name row; DataContext seeds the rows with ids 1 and 2.
 */
namespace RenneDor.Ezsocio.DataEntities
{
    public class OrgRole
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }
}
