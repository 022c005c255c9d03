/*
 * A module row with a name; UserModuleMap links users to it through ModuleId.
 */
namespace RenneDor.Ezsocio.DataEntities
{
    public class Module
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }
}
