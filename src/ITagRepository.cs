using System.Collections.Generic;
using RenneDor.Ezsocio.BusinessObjects;
using RenneDor.Ezsocio.DataEntities;

namespace RenneDor.Ezsocio.DataProvider
{
    /// <summary>
    /// Tags. The nullable ids mean no tag was found or created.
    /// </summary>
    public interface ITagRepository
    {
        /// <summary>
        /// 根据标签名称得到实体对象
        /// </summary>
        /// <param name="tagName">标签名称</param>
        Tag GetTagByName(string tagName);

        /// <summary>
        /// 通过指定标签名称获取Id
        /// </summary>
        /// <param name="tagName">标签名称</param>
        int? GetTagIdByName(string tagName);

        /// <summary>
        /// 增加一个新的标签
        /// </summary>
        /// <param name="tagName">标签名</param>
        int? AddTag(string tagName);

        /// <summary>
        /// Deletes the tag with the given id.
        /// </summary>
        void DeleteTag(int tagId);

        /// <summary>
        /// 根据标签Id找到标签名称
        /// </summary>
        string GetTagNameById(int tagId);

        /// <summary>
        /// Returns the tags attached to the given news items.
        /// </summary>
        List<Tag> GetTagsByNews(List<ServerNews> news);
        /// <summary>
        /// Returns up to count system tags.
        /// </summary>
        List<Tag> GetSystemTag(int count);
        /// <summary>
        /// Returns the tags whose ids are in the list.
        /// </summary>
        List<Tag> GetTagsByTagID(List<int> tagIDs);
    }
}
