/*
 * Reads modules as a full list, per user or by id, and links a module to a user.
 */
using System.Collections.Generic;
using RenneDor.Ezsocio.DataEntities;

namespace RenneDor.Ezsocio.DataProvider
{
    public interface IModuleRepository
    {
        /// <summary>
        /// 添加模块记录到UserModuleMap中
        /// </summary>
        void AddModuleForUser(int moduleId, int userId);
        List<Module> GetAllModules();
        List<Module> GetModulesByUserId(int userId);
        Module GetModuleByModuleId(int Id);
    }
}
