/*
 * Defines blog storage: adding, updating and deleting posts; paged reads by user, friend, org,
 * month and tag; visitor lists; RSS-sourced posts; and read counts. Paged reads take startIndex
 * and count, and most have a matching count method with the same filters but no paging pair. Reads
 * that depend on who is looking take two user ids, the viewer's first and the owner's second. Tag
 * queries are overloaded by tag id with a tag type, or by tag name, and some are bounded by a
 * start and end date.
 */
using System;
using System.Collections.Generic;
using RenneDor.Ezsocio.Core.Caching;
using RenneDor.Ezsocio.DataEntities;

namespace RenneDor.Ezsocio.DataProvider
{
    /// <summary>
    /// Blog 
    /// </summary>
    public interface IBlogRepository
    {
        /// <summary>
        /// Takes both a createTime and a publishDate, plus a sourceLink, and returns the stored
        /// Blog. The access level is a plain int here, not the Access enum.
        /// </summary>
        Blog AddBlog(int userID, string title, string content, DateTime createTime, int access, DateTime publishDate, string sourceLink);
        /// <summary>
        /// Changes title, content, time and access only; publishDate and sourceLink have no
        /// parameter here.
        /// </summary>
        void UpdateBlog(int blogID, string title, string content, DateTime createTime, int access);
        void DeleteBlog(int blogID);
        /// <summary>
        /// GetBlogs is the only member in this interface marked with this attribute from the
        /// Core.Caching namespace.
        /// </summary>
        [MyCacheAttribute]
        List<Blog> GetBlogs(int userID, int startIndex, int count);
        /// <summary>
        /// MyUserID is the viewer and userID the owner, the same order that GetFriendBlogCount and
        /// allBlogId use.
        /// </summary>
        List<Blog> GetBlogByFriendId(int MyUserID, int userID, int startIndex, int count);
        int GetFriendBlogCount(int MyUserId, int userId);
        /// <summary>
        /// Fetches one post by blog id, the same key that UpdateBlog, DeleteBlog and
        /// UpdateReadCount take.
        /// </summary>
        Blog GetBlog(int blogID);

        /// <summary>
        /// 获取排名
        /// </summary>
        /// <param name="top">前几名</param>
        /// <param name="type">0-蜗居，1-最近访客</param>
        List<Visited> GetTopVisitor(int userID, int top, int type);
        /// <summary>
        /// The type argument takes the same codes as GetTopVisitor; GetVisitorCount takes the same
        /// user and type for the total.
        /// </summary>
        List<Visited> GetVisitor(int userID, int type, int startIndex, int count);
        int GetVisitorCount(int userID, int type);

        /// <summary>
        /// 根据用户id获取此用户创建博文数量
        /// </summary>
        int GetBlogsCountByUserId(int userId);

        /// <summary>
        /// Reads by org id with the same startIndex and count paging as GetBlogs.
        /// </summary>
        List<Blog> GetBlogByOrgId(int orgId, int startIndex, int count);
 
        void UpdateReadCount(int id);

        #region 按年月访问博文
        /// <summary>
        /// The month is passed as a string; NowMonthBlogsCount takes the same month and user for
        /// the total.
        /// </summary>
        List<Blog> NowMonthBlogs(string month, int userId, int startIndex, int count);
        int NowMonthBlogsCount(string month, int userId);
        /// <summary>
        /// Each returns a single blog id for one user.
        /// </summary>
        int FristBlogId(int userId);
        int lastBlogId(int userId);
        /// <summary>
        /// Returns the ids as seen by MyUserId for the owner userId, with the viewer first as in
        /// GetBlogByFriendId.
        /// </summary>
        List<int> allBlogId(int MyUserId,int userId);
        #endregion

        /// <summary>
        /// 由CoUserID和CID取得此博客归属用户的名称
        /// </summary>
        /// <param name="CId">CID</param>
        /// <param name="userId">CoUserID</param>
        string GetTitle(int userId, int CId, int feedtype);

        /// <summary>
        /// 取得某个群组的博客数
        /// </summary>
        int GetBlogCount(int orgId);

        /// <summary>
        /// 根据服务器取得热门博文
        /// </summary>
        List<Blog> GetTopBlog(int serverId);
        /// <summary>
        /// Returns one Blog, while GetRssBlogByUserId returns the whole list for the same user.
        /// </summary>
        Blog GetRssLastBlogByUserId(int userId);

        List<Blog> GetRssBlogByUserId(int userId);
        /// <summary>
        /// Takes a list and returns a list, so callers read the stored values from the result.
        /// </summary>
        List<Blog> AddBlogs(List<Blog> blogs);

        #region Tag相关博文方法

        #region 本系统生成的相关博文，已标记的外部博文链接内容不计算在内

        /// <summary>
        /// 获取相关博文
        /// </summary>
        /// <param name="tagId">相关标签的id</param>
        /// <param name="tagType">相关标签类型:个人:UtilityConstants.TagRelationType.User; 博文:UtilityConstants.TagRelationType.Blog; 公会:UtilityConstants.TagRelationType.Org</param>
        /// <param name="serverId">本属标签所属服务器</param>
        /// <param name="startDate">发表起始日期</param>
        /// <param name="endDate">发表截止日期</param>
        /// <param name="startIndex">起始序号</param>
        /// <param name="count">获取数量</param>
        List<Blog> GetHotBlogByTag(int tagId, int tagType, int serverId, DateTime startDate, DateTime endDate, int startIndex, int count);

        /// <summary>
        /// 获取相关博文
        /// </summary>
        /// <param name="tagName">标签名称</param>
        List<Blog> GetHotBlogByTag(string tagName, int serverId, DateTime startDate, DateTime endDate, int startIndex, int count);

        /// <summary>
        /// 获取相关博文总数目
        /// </summary>
        int GetHotBlogCountByTag(int tagId, int tagType, int serverId, DateTime startDate, DateTime endDate);

        /// <summary>
        /// 获取相关博文总数目
        /// </summary>
        int GetHotBlogCountByTag(string tagName, int serverId, DateTime startDate, DateTime endDate);

        /// <summary>
        /// 获取相关博文列表
        /// </summary>
        List<Blog> GetHotBlog(int serverId, DateTime startDate, DateTime endDate, int startIndex, int count);

        /// <summary>
        /// 获取相关博文总数目
        /// </summary>
        int GetHotBlogCount(int serverId, DateTime startDate, DateTime endDate);

        /// <summary>
        /// 获取相关博文
        /// </summary>
        /// <param name="tagNmae">相关标签名称</param>
        /// <param name="serverId">本属标签所属服务器</param>
        /// <param name="startIndex">起始序号</param>
        /// <param name="count">获取数量</param>
        List<Blog> GetHotBlogByTag(string tagNmae, int serverId, int startIndex, int count);

        /// <summary>
        /// 获取相关博文总数目
        /// </summary>
        int GetHotBlogCountByTag(string tagNmae, int serverId);
        #endregion

        #region 查询所有的博客，内容只取表中数据，没有合并来自新闻和国服动态的内容
        /// <summary>
        /// 获取相关博文列表(查询所有的博客，内容只取表中数据，没有合并来自新闻和国服动态的内容)
        /// </summary>
        /// <param name="tagName">标签名</param>
        List<Blog> GetRandomBlogByTag(string tagName, int serverId, int count);

        /// <summary>
        /// 获取相关博文数目(查询所有的博客，内容只取表中数据，没有合并来自新闻和国服动态的内容)
        /// </summary>
        /// <param name="tagName">标签名</param>
        int GetRandomBlogCountByTag(string tagName, int serverId);
        #endregion
        #endregion
    }
}
