/*
 * Lists modules and records which modules a user has added through UserModuleMaps rows.
 */
using System.Collections.Generic;
using System.Linq;
using RenneDor.Ezsocio.DataEntities;

namespace RenneDor.Ezsocio.DataProvider
{
    public class ModuleRepository(DataContext db) : IModuleRepository
    {
        public void AddModuleForUser(int moduleId, int userId)
        {
            db.UserModuleMaps.Add(new UserModuleMap { UserId = userId, ModuleId = moduleId });
            db.SaveChanges();
        }

        public List<Module> GetAllModules() => db.Modules.ToList();

        /// <summary>
        /// The Any subquery returns each module once even if the user has several map rows for it.
        /// </summary>
        public List<Module> GetModulesByUserId(int userId) => db.Modules.Where(m => db.UserModuleMaps.Any(u => u.UserId == userId && u.ModuleId == m.Id)).ToList();

        public Module GetModuleByModuleId(int Id) => db.Modules.FirstOrDefault(m => m.Id == Id);
    }
}
