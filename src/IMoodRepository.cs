/*
 * Reads a user's UserStatus entries with paging and a matching total, fetches one by id, and
 * deletes one by id.
 */
using System.Collections.Generic;
using RenneDor.Ezsocio.DataEntities;

namespace RenneDor.Ezsocio.DataProvider
{
    public interface IMoodRepository
    {
        /// <summary>
        /// 取得指定小模块的所有信息
        /// </summary>
        List<UserStatus> GetAllByUserId(int userId, int startIndex, int count);

        int GetAllByUserIdCount(int userId);

        void DeleteUserStatus(int moodId);

        /// <summary>
        /// 根据ID查找信息
        /// </summary>
        UserStatus GetStatusById(int id);
    }
}
