/*
 * Defines per-user permission storage. It reads all IndividualPopedom entries for a user, adds or
 * updates one category's access value, and reads a single access value.
 */
using System.Collections.Generic;
using RenneDor.Ezsocio.BusinessObjects;
using RenneDor.Ezsocio.DataEntities;
using AuthCategory = RenneDor.Ezsocio.BusinessObjects.Enumeration.AuthCategory;

namespace RenneDor.Ezsocio.DataProvider
{
    public interface IAuthRepository
    {
        /// <summary>
        /// 显示用户的权限信息
        /// </summary>
        List<IndividualPopedom> GetAuth(int userid);

        /// <summary>
        /// 添加用户的权限信息
        /// </summary>
        void AddAuth(int userid, int Category, int Access);

        /// <summary>
        /// 更新用户的权限信息
        /// </summary>
        bool UpdateAuth(int userid, int Category, int Access);
        /// <summary>
        /// Takes the AuthCategory enum, while AddAuth and UpdateAuth take the category as a plain
        /// int.
        /// </summary>
        int GetAccessPopedom(AuthCategory pdCategory, int userID);
    }
}
