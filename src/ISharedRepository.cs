/*
 * Defines storage for shared items. It adds one with both the sharer and the first sharer, reads
 * paged lists for a user or their friends with matching totals, fetches or deletes one by id, and
 * counts shares of a source.
 */
using System;
using System.Collections.Generic;
using RenneDor.Ezsocio.DataEntities;

namespace RenneDor.Ezsocio.DataProvider
{
    public interface ISharedRepository
    {
        List<Shared> GetUserShareds(int userid, int startIndex, int count);
        List<Shared> GetFriendShareds(int userid, int startIndex, int count);
        Shared GetSharedInfo(int sharedId);
        /// <summary>
        /// Records both the current user's and the first user's ids and names, and returns the
        /// stored Shared.
        /// </summary>
        Shared AddShared(int userId, string userName, int firstUserId, string firstUserName, int sourceId, int type, string title, string content, DateTime sharedDate);
        bool DeleteShared(int sharedId);

        /// <summary>
        /// Counts by source id and type, not by user.
        /// </summary>
        int GetSharedCount(int sourceId, int sharedType);

        /// <summary>
        /// 获取某个用户页面上的分享信息数目
        /// </summary>
        int GetUserSharedsCount(int userid);

        /// <summary>
        /// 获取某个用户的朋友页面上的分享信息数目
        /// </summary>
        int GetFriendSharedsCount(int userid);
    }
}
