/*
 * Links a UserId to a ModuleId, with each row keyed by its own Id.
 */
namespace RenneDor.Ezsocio.DataEntities
{
    public class UserModuleMap
    {
        public int Id { get; set; }
        public int UserId { get; set; }
        public int ModuleId { get; set; }
    }
}
