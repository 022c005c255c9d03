using System;
using System.Collections.Generic;
using RenneDor.Ezsocio.BusinessObjects;
using RenneDor.Ezsocio.DataEntities;

namespace RenneDor.Ezsocio.DataProvider
{
    /// <summary>
    /// Server news items tied to a source item (cID) and a tag type.
    /// </summary>
    public interface IServerNewsRepository
    {
        /// <summary>
        /// Inserts a batch of news items.
        /// </summary>
        void InsertAll(List<ServerNews> serverNews);
        List<ServerNews> GetTagIDByBlogID(int cID, int tagType);
        /// <summary>
        /// Deletes one item and reports whether it existed.
        /// </summary>
        bool Delete(int id);
        /// <summary>
        /// Updates the news items made from a post so they match the edited post.
        /// </summary>
        void UpdateByBlogID(int cID, int tagType, string title, string content, int access);
        /// <summary>
        /// Deletes every item whose id is in the list.
        /// </summary>
        void DelAll(List<int> IDs);
        /// <summary>
        /// Returns the ids of the items made from the post.
        /// </summary>
        List<int> GetIDsByBlogIDAndTagType(int cID, int tagType);

        /// <summary>
        /// 根据tagID, serverID标签获取相关新闻列表
        /// </summary>
        /// <param name="tagName">标签名</param>
        /// <param name="serverId">当前所选服务器</param>
        /// <param name="startDate">发表起始日期</param>
        /// <param name="endDate">发表截止日期</param>
        /// <param name="startIndex">起始序号</param>
        /// <param name="count">获取个数</param>
        List<ServerNews> GetServerNewsListByTagName(string tagName, int serverId, DateTime startDate, DateTime endDate, int startIndex, int count);

        /// <summary>
        /// 获取相关新闻数目
        /// </summary>
        int GetServerNewsCountByTagName(string tagName, int serverId, DateTime startDate, DateTime endDate);

        /// <summary>
        /// 根据tagID, serverID获取相关新闻列表
        /// </summary>
        /// <param name="tagID">标签ID</param>
        /// <param name="serverId">当前所选服务器</param>
        /// <param name="startDate">发表起始日期</param>
        /// <param name="endDate">发表截止日期</param>
        /// <param name="startIndex">起始序号</param>
        /// <param name="count">获取个数</param>
        List<ServerNews> GetServerNewsList(int tagID, int serverId, DateTime startDate, DateTime endDate, int startIndex, int count);
        /// <summary>
        /// 获取相关新闻数目
        /// </summary>
        /// <param name="serverId">当前所选服务器</param>
        int GetServerNewsCount(int tagID, int serverId, DateTime startDate, DateTime endDate);
    }
}
