/*
 * Queries and writes Blog rows. Private IQueryable builders narrow the set: Of by owner, Visible
 * by viewer access, From by BlogType link, Month by month, Hot by server and publish window, and
 * Tagged by tag. The builders are composed first, and then Newest or MostRead applies the order
 * and Skip/Take. Visitor queries forward to VisitedRepository, and friend and tag lookups use
 * FriendRepository and TagRepository on the same context. The string-tag overloads resolve the
 * name once and search with tag type 2.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using RenneDor.Ezsocio.DataEntities;
using RenneDor.Ezsocio.DataProvider.Enumeration;

namespace RenneDor.Ezsocio.DataProvider
{
    public class BlogRepository(DataContext db) : IBlogRepository
    {
        /// <summary>
        /// Wraps the new Blog in a one-item list so AddBlogs performs the insert; the returned Blog
        /// carries its generated Id.
        /// </summary>
        public Blog AddBlog(int userID, string title, string content, DateTime createTime, int access, DateTime publishDate, string sourceLink) =>
            AddBlogs([new Blog { UserId = userID, Title = title, Content = content, CreateTime = createTime, Access = access, PublishDate = publishDate, SourceLink = sourceLink }])[0];

        /// <summary>
        /// Updates four columns in one statement; ReadCount, PublishDate and SourceLink keep their
        /// stored values.
        /// </summary>
        public void UpdateBlog(int blogID, string title, string content, DateTime createTime, int access) =>
            db.Blogs.Where(b => b.Id == blogID).ExecuteUpdate(s => s.SetProperty(b => b.Title, title).SetProperty(b => b.Content, content).SetProperty(b => b.CreateTime, createTime).SetProperty(b => b.Access, access));

        public void DeleteBlog(int blogID) => db.Blogs.Where(b => b.Id == blogID).ExecuteDelete();

        /// <summary>
        /// Returns the owner's own blogs with no Access filter, newest CreateTime first.
        /// </summary>
        public List<Blog> GetBlogs(int userID, int startIndex, int count) => Newest(Of(userID), startIndex, count);

        /// <summary>
        /// Uses the same order as GetBlogs but keeps only the blogs MyUserID may see among
        /// userID's.
        /// </summary>
        public List<Blog> GetBlogByFriendId(int MyUserID, int userID, int startIndex, int count) => Newest(Visible(MyUserID, userID), startIndex, count);

        public int GetFriendBlogCount(int MyUserId, int userId) => Visible(MyUserId, userId).Count();

        public Blog GetBlog(int blogID) => db.Blogs.FirstOrDefault(b => b.Id == blogID);

        public List<Visited> GetTopVisitor(int userID, int top, int type) => new VisitedRepository(db).GetTopVisitor(userID, type, top);

        public List<Visited> GetVisitor(int userID, int type, int startIndex, int count) => new VisitedRepository(db).GetVisitor(userID, type, startIndex, count);

        public int GetVisitorCount(int userID, int type) => new VisitedRepository(db).GetVisitorCount(userID, type);

        public int GetBlogsCountByUserId(int userId) => Of(userId).Count();

        public List<Blog> GetBlogByOrgId(int orgId, int startIndex, int count) => Newest(From(SourceType.FromOrg, orgId), startIndex, count);

        /// <summary>
        /// The increment runs in SQL as ReadCount + 1, so each call adds one without first reading
        /// the value into memory.
        /// </summary>
        public void UpdateReadCount(int id) => db.Blogs.Where(b => b.Id == id).ExecuteUpdate(s => s.SetProperty(b => b.ReadCount, b => b.ReadCount + 1));

        /// <summary>
        /// month must be text that DateTime.Parse accepts; see Month for the range it selects.
        /// </summary>
        public List<Blog> NowMonthBlogs(string month, int userId, int startIndex, int count) => Newest(Month(month, userId), startIndex, count);

        public int NowMonthBlogsCount(string month, int userId) => Month(month, userId).Count();

        /// <summary>
        /// The cast to int? lets Min return null on an empty set instead of throwing, and that null
        /// becomes 0.
        /// </summary>
        public int FristBlogId(int userId) => Of(userId).Min(b => (int?)b.Id) ?? 0;

        /// <summary>
        /// Uses the same int? pattern as FristBlogId, so a user without blogs gives 0.
        /// </summary>
        public int lastBlogId(int userId) => Of(userId).Max(b => (int?)b.Id) ?? 0;

        /// <summary>
        /// Returns the ids of the blogs the viewer may see, in ascending order.
        /// </summary>
        public List<int> allBlogId(int MyUserId, int userId) => Visible(MyUserId, userId).OrderBy(b => b.Id).Select(b => b.Id).ToList();

        /// <summary>
        /// Returns the title only when blog CId belongs to userId; otherwise returns null.
        /// </summary>
        public string GetTitle(int userId, int CId, int feedtype) => Of(userId).Where(b => b.Id == CId).Select(b => b.Title).FirstOrDefault();

        public int GetBlogCount(int orgId) => From(SourceType.FromOrg, orgId).Count();

        /// <summary>
        /// Returns every blog linked to the server, highest ReadCount first; int.MaxValue removes
        /// the page limit.
        /// </summary>
        public List<Blog> GetTopBlog(int serverId) => MostRead(From(SourceType.FromServer, serverId), 0, int.MaxValue);

        public Blog GetRssLastBlogByUserId(int userId) => Rss(userId).FirstOrDefault();

        public List<Blog> GetRssBlogByUserId(int userId) => Rss(userId).ToList();

        /// <summary>
        /// One SaveChanges covers the whole list, and EF writes the generated Ids back into these
        /// same objects before they are returned.
        /// </summary>
        public List<Blog> AddBlogs(List<Blog> blogs)
        {
            db.Blogs.AddRange(blogs);
            db.SaveChanges();
            return blogs;
        }

        /// <summary>
        /// Applies the Hot filter first, then the tag test, then read-count order and paging.
        /// </summary>
        public List<Blog> GetHotBlogByTag(int tagId, int tagType, int serverId, DateTime startDate, DateTime endDate, int startIndex, int count) =>
            MostRead(Tagged(Hot(serverId, startDate, endDate), tagId, tagType), startIndex, count);

        public List<Blog> GetHotBlogByTag(string tagName, int serverId, DateTime startDate, DateTime endDate, int startIndex, int count) =>
            GetHotBlogByTag(TagId(tagName), 2, serverId, startDate, endDate, startIndex, count);

        public int GetHotBlogCountByTag(int tagId, int tagType, int serverId, DateTime startDate, DateTime endDate) => Tagged(Hot(serverId, startDate, endDate), tagId, tagType).Count();

        public int GetHotBlogCountByTag(string tagName, int serverId, DateTime startDate, DateTime endDate) => GetHotBlogCountByTag(TagId(tagName), 2, serverId, startDate, endDate);

        public List<Blog> GetHotBlog(int serverId, DateTime startDate, DateTime endDate, int startIndex, int count) => MostRead(Hot(serverId, startDate, endDate), startIndex, count);

        public int GetHotBlogCount(int serverId, DateTime startDate, DateTime endDate) => Hot(serverId, startDate, endDate).Count();

        /// <summary>
        /// DateTime.MinValue to DateTime.MaxValue makes the publish window cover every date.
        /// </summary>
        public List<Blog> GetHotBlogByTag(string tagNmae, int serverId, int startIndex, int count) => GetHotBlogByTag(tagNmae, serverId, DateTime.MinValue, DateTime.MaxValue, startIndex, count);

        public int GetHotBlogCountByTag(string tagNmae, int serverId) => GetHotBlogCountByTag(tagNmae, serverId, DateTime.MinValue, DateTime.MaxValue);

        /// <summary>
        /// Orders randomly on each call and keeps count rows; unlike Hot, this query includes blogs
        /// that have a SourceLink.
        /// </summary>
        public List<Blog> GetRandomBlogByTag(string tagName, int serverId, int count) =>
            Tagged(From(SourceType.FromServer, serverId), TagId(tagName), 2).OrderBy(b => EF.Functions.Random()).Take(count).ToList();

        public int GetRandomBlogCountByTag(string tagName, int serverId) => Tagged(From(SourceType.FromServer, serverId), TagId(tagName), 2).Count();

        private IQueryable<Blog> Visible(int viewer, int owner)
        {
            // The minimum level depends on who is viewing: the owner gets Access.Personal, a
            // viewer for whom IsFriend(owner, viewer) holds gets Access.Friend, and anyone else
            // gets Access.Guest.
            Access min = viewer == owner ? Access.Personal : new FriendRepository(db).IsFriend(owner, viewer) ? Access.Friend : Access.Guest;
            // Keeps the blogs whose Access is at or above the chosen level's int value.
            return Of(owner).Where(b => b.Access >= (int)min);
        }

        /// <summary>
        /// Selects a half-open range that starts at the parsed instant and ends one month later,
        /// end excluded; DateTime.Parse reads the text using the current culture.
        /// </summary>
        private IQueryable<Blog> Month(string month, int userId) => Of(userId).Where(b => b.CreateTime >= DateTime.Parse(month) && b.CreateTime < DateTime.Parse(month).AddMonths(1));

        /// <summary>
        /// A blog matches when any BlogTypes row links it with this CType and CId, so one blog can
        /// belong to several sources.
        /// </summary>
        private IQueryable<Blog> From(SourceType type, int id) => db.Blogs.Where(b => db.BlogTypes.Any(t => t.BlogId == b.Id && t.CType == (int)type && t.CId == id));

        /// <summary>
        /// Keeps only blogs with a non-empty SourceLink, newest PublishDate first;
        /// GetRssLastBlogByUserId takes the first of these.
        /// </summary>
        private IQueryable<Blog> Rss(int userId) => Of(userId).Where(b => !string.IsNullOrEmpty(b.SourceLink)).OrderByDescending(b => b.PublishDate);

        /// <summary>
        /// Both ends of the publish window are inclusive, and blogs with a SourceLink are excluded.
        /// </summary>
        private IQueryable<Blog> Hot(int serverId, DateTime from, DateTime to) =>
            From(SourceType.FromServer, serverId).Where(b => string.IsNullOrEmpty(b.SourceLink) && b.PublishDate >= from && b.PublishDate <= to);

        /// <summary>
        /// type decides what TagableId refers to: 2 is the blog id, 3 is the blog's UserId, and 4
        /// is an org linked to the blog by a FromOrg BlogTypes row. Any other type matches nothing.
        /// For example, type 3 with TagableId 42 keeps every blog whose UserId is 42.
        /// </summary>
        private IQueryable<Blog> Tagged(IQueryable<Blog> q, int tagId, int type) =>
            q.Where(b => db.TagRelations.Any(r => r.TagId == tagId && r.Type == type && (type == 2 && r.TagableId == b.Id || type == 3 && r.TagableId == b.UserId
                || type == 4 && db.BlogTypes.Any(t => t.BlogId == b.Id && t.CType == (int)SourceType.FromOrg && t.CId == r.TagableId))));

        private IQueryable<Blog> Of(int userId) => db.Blogs.Where(b => b.UserId == userId);

        /// <summary>
        /// A name that does not resolve to an id falls back to 0.
        /// </summary>
        private int TagId(string name) => new TagRepository(db).GetTagIdByName(name) ?? 0;

        /// <summary>
        /// Sorts newest CreateTime first, with Id descending breaking ties so pages do not overlap.
        /// start is an offset: start 10 and count 5 return the 11th to 15th rows.
        /// </summary>
        private List<Blog> Newest(IQueryable<Blog> q, int start, int count) => q.OrderByDescending(b => b.CreateTime).ThenByDescending(b => b.Id).Skip(start).Take(count).ToList();

        /// <summary>
        /// Sorts by highest ReadCount first, with ties broken by ascending Id.
        /// </summary>
        private List<Blog> MostRead(IQueryable<Blog> q, int start, int count) => q.OrderByDescending(b => b.ReadCount).ThenBy(b => b.Id).Skip(start).Take(count).ToList();
    }
}
