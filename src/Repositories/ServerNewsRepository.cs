/*
 * Keeps server news rows that belong to a blog entry (CID plus TagType) and serves them by tag,
 * server and date window. ByBlog and News are the two base queries that the public methods narrow
 * further, count or page. The tag-name variants resolve the name through TagRepository on the same
 * context first. Inserts go through SaveChanges, while updates and deletes run as direct
 * ExecuteUpdate or ExecuteDelete statements.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using RenneDor.Ezsocio.DataEntities;

namespace RenneDor.Ezsocio.DataProvider
{
    public class ServerNewsRepository(DataContext db) : IServerNewsRepository
    {
        public void InsertAll(List<ServerNews> serverNews)
        {
            // AddRange and one SaveChanges write the whole list together.
            db.ServerNews.AddRange(serverNews);
            db.SaveChanges();
        }

        public List<ServerNews> GetTagIDByBlogID(int cID, int tagType) => ByBlog(cID, tagType).ToList();

        /// <summary>
        /// True when a row with that id was removed.
        /// </summary>
        public bool Delete(int id) => db.ServerNews.Where(n => n.Id == id).ExecuteDelete() > 0;

        /// <summary>
        /// Rewrites title, content and access on every news row of that blog entry and tag type.
        /// </summary>
        public void UpdateByBlogID(int cID, int tagType, string title, string content, int access) => ByBlog(cID, tagType).ExecuteUpdate(s => s.SetProperty(n => n.Title, title).SetProperty(n => n.Content, content).SetProperty(n => n.Access, access));

        /// <summary>
        /// Removes every row whose id is in the list. An empty list removes nothing.
        /// </summary>
        public void DelAll(List<int> IDs) => db.ServerNews.Where(n => IDs.Contains(n.Id)).ExecuteDelete();

        public List<int> GetIDsByBlogIDAndTagType(int cID, int tagType) => ByBlog(cID, tagType).Select(n => n.Id).ToList();

        /// <summary>
        /// An unknown tag name falls back to tag id 0.
        /// </summary>
        public List<ServerNews> GetServerNewsListByTagName(string tagName, int serverId, DateTime startDate, DateTime endDate, int startIndex, int count) => GetServerNewsList(new TagRepository(db).GetTagIdByName(tagName) ?? 0, serverId, startDate, endDate, startIndex, count);

        public int GetServerNewsCountByTagName(string tagName, int serverId, DateTime startDate, DateTime endDate) => GetServerNewsCount(new TagRepository(db).GetTagIdByName(tagName) ?? 0, serverId, startDate, endDate);

        /// <summary>
        /// Orders by Id before Skip and Take so the pages stay stable; startIndex counts rows, not
        /// pages.
        /// </summary>
        public List<ServerNews> GetServerNewsList(int tagID, int serverId, DateTime startDate, DateTime endDate, int startIndex, int count) => News(tagID, serverId, startDate, endDate).OrderBy(n => n.Id).Skip(startIndex).Take(count).ToList();

        public int GetServerNewsCount(int tagID, int serverId, DateTime startDate, DateTime endDate) => News(tagID, serverId, startDate, endDate).Count();

        private IQueryable<ServerNews> ByBlog(int cid, int type) => db.ServerNews.Where(n => n.CID == cid && n.TagType == type);

        /// <summary>
        /// Both ends of the date window are inclusive.
        /// </summary>
        private IQueryable<ServerNews> News(int tag, int server, DateTime from, DateTime to) => db.ServerNews.Where(n => n.TagId == tag && n.ServerId == server && n.CreateTime >= from && n.CreateTime <= to);
    }
}
