/*
 * A tag name with an IsSystem flag; BlogRepository resolves tag names to ids.
 */
namespace RenneDor.Ezsocio.DataEntities
{
    public class Tag
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public bool IsSystem { get; set; }
    }
}
