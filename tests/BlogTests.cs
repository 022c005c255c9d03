/*
 * Tests blog storage through BlogRepository, BlogTypeRepository and CommentRepository on the fresh
 * database of DatabaseTest. Post adds a post at a day offset from May, with an access level and
 * optional source link, and files it under BlogTypeRepository.Add with 7 and 4. The hot, top and
 * month queries below are called with that 7.
 */
using System;
using System.Linq;
using RenneDor.Ezsocio.BusinessObjects.Enumeration;
using RenneDor.Ezsocio.DataEntities;
using RenneDor.Ezsocio.DataProvider;
using Xunit;

namespace RenneDor.Ezsocio.Tests
{
    public class BlogTests : DatabaseTest
    {
        /// <summary>
        /// Fixed anchor date, 2024-05-10, so day offsets land on known calendar days.
        /// </summary>
        private static readonly DateTime May = new(2024, 5, 10);

        /// <summary>
        /// Returns a new repository on each use; all of them share the one db context.
        /// </summary>
        private BlogRepository Blogs => new(db);

        [Fact]
        public void StrangerFriendAndOwnerSeeDifferentPosts()
        {
            // a has access 0, b access 1, and c the default access 2.
            int owner = AddUser("a").Id, friend = AddUser("b").Id, a = Post(owner, 0, 0), b = Post(owner, 0, 1), c = Post(owner, 0);
            db.Friendships.Add(new Friendship { UserId = friend, FriendId = owner, Confirmed = true });
            db.SaveChanges();
            Blogs.UpdateBlog(c, "n", "", May, 2);
            // The friend sees b and c, newest first, so skipping one gives b, and the count is 2.
            Assert.Equal((b, 2), (Blogs.GetBlogByFriendId(friend, owner, 1, 5).Single().Id, Blogs.GetFriendBlogCount(friend, owner)));
            // A stranger sees only c, the access 2 post, now titled n.
            Assert.Equal("n", Blogs.GetBlogByFriendId(AddUser("c").Id, owner, 0, 5).Single().Title);
            // The owner sees all three, newest first, so the first is c.
            Assert.Equal((c, "n", "n", 3), (Blogs.GetBlogs(owner, 0, 1).Single().Id, Blogs.GetTitle(owner, c, 0), Blogs.GetBlog(c).Title, Blogs.GetBlogsCountByUserId(owner)));
            Blogs.DeleteBlog(c);
            Assert.Equal(new[] { a, b }, Blogs.allBlogId(owner, owner));
        }

        [Fact]
        public void MonthPostsAndCountAgree()
        {
            // Offsets -10, -9, 21 and 22 land on April 30, May 1, May 31 and June 1, which tests
            // both month edges.
            int u = AddUser("a").Id, a = Post(u, -10), b = Post(u, -9), c = Post(u, 21), d = Post(u, 22);
            // Only b and c fall in May, listed newest first.
            Assert.Equal(new[] { c, b }, Blogs.NowMonthBlogs("2024-05", u, 0, 9).Select(x => x.Id));
            Assert.Equal((2, a, d), (Blogs.NowMonthBlogsCount("2024-05", u), Blogs.FristBlogId(u), Blogs.lastBlogId(u)));
        }

        [Fact]
        public void HotPostsByTagLeaveOutImported()
        {
            // The third post has a source link, which marks it as imported.
            int u = AddUser("a").Id, a = Post(u, 0), b = Post(u, 0), imported = Post(u, 0, 2, "a");
            // Raising b's read count puts b ahead of a in the hot list.
            Blogs.UpdateReadCount(b);
            db.Tags.Add(new Tag { Id = 1, Name = "p" });
            // Tag 1 links posts a and imported with type 2, and user u with type 3.
            db.TagRelations.AddRange(new[] { a, imported }.Select(i => new TagRelation { TagId = 1, TagableId = i, Type = 2 }).Append(new TagRelation { TagId = 1, TagableId = u, Type = 3 }));
            db.SaveChanges();
            // The imported post is absent from the hot list.
            Assert.Equal(new[] { b, a }, Blogs.GetHotBlog(7, May, May, 0, 5).Select(x => x.Id));
            // Within tag p, only a remains once the imported post is left out.
            Assert.Equal(a, Blogs.GetHotBlogByTag("p", 7, 0, 5).Single().Id);
            Assert.Equal((a, a, 1, 1), (Blogs.GetHotBlogByTag(1, 2, 7, May, May, 0, 5).Single().Id, Blogs.GetHotBlogByTag("p", 7, May, May, 0, 5).Single().Id, Blogs.GetHotBlogCountByTag("p", 7, May, May), Blogs.GetHotBlogCountByTag("p", 7)));
            // The random-by-tag count is 2 where the hot-by-tag count is 1. The type 3 link on the
            // user also gives 2.
            Assert.Equal((1, 2, 2, 2, 2), (Blogs.GetHotBlogCountByTag(1, 2, 7, May, May), Blogs.GetRandomBlogCountByTag("p", 7), Blogs.GetHotBlogCountByTag(1, 3, 7, May, May), Blogs.GetHotBlogCount(7, May, May), Blogs.GetRandomBlogByTag("p", 7, 5).Count));
        }

        [Fact]
        public void PostSourceLinks()
        {
            // last and the post dated day -9 both carry source links.
            int u = AddUser("a").Id, own = Post(u, 0), last = Post(u, 0, 2, "b");
            Post(u, -9, 2, "a");
            // own gets a second type row under 3, which GetBlogByOrgId and GetBlogCount(3) query.
            new BlogTypeRepository(db).Add(own, 3, 2, May);
            // The link-only post added here makes the third RSS post of u.
            Blogs.AddBlogs(new() { new Blog { UserId = u, SourceLink = "c" } });
            Assert.Equal((last, 3, own), (Blogs.GetRssLastBlogByUserId(u).Id, Blogs.GetRssBlogByUserId(u).Count, Blogs.GetBlogByOrgId(3, 0, 5).Single().Id));
            new BlogTypeRepository(db).Delete(own);
            // After own's type rows are deleted, nothing is counted under 3, and the top list
            // under 7 holds 2 posts.
            Assert.Equal((0, 2), (Blogs.GetBlogCount(3), Blogs.GetTopBlog(7).Count));
        }

        [Fact]
        public void CommentsAndReplies()
        {
            CommentRepository repo = new(db);
            // Three comments on item 5 with CTypes 1, 1 and 3. Only the two with CType 1 count as
            // CommentType.Blog.
            int[] ids = new[] { 1, 1, 3 }.Select(t => repo.SaveComment(new Comment { CId = 5, CType = t })).ToArray();
            // Paging skips the first comment, leaving ids[1], so comments come oldest first.
            Assert.Equal((2, 2, ids[1]), (repo.GetCommentsCount(5, CommentType.Blog), repo.GetComments(5, "Blog").Count, repo.GetComments(5, CommentType.Blog, 1, 5).Single().Id));
            // Two replies go to ids[0] and one to ids[1].
            db.Replies.AddRange(new[] { ids[0], ids[0], ids[1] }.Select(c => new Reply { CommentId = c, CId = 5, CType = 1 }));
            db.SaveChanges();
            // The && chain stops at the first false, so each delete must still find a row. Reply 1
            // goes first, then the other reply of ids[0], then the reply left on item 5, and last
            // the remaining Blog comment.
            Assert.True(repo.DeleteComment(ids[0]) && repo.DeleteReply(1) && repo.DeleteReplyByCommentId(ids[0]) && repo.DeleteReply(5, CommentType.Blog) && repo.DeleteComment(5, CommentType.Blog));
        }

        private int Post(int userId, int day, int access = 2, string link = null)
        {
            int id = Blogs.AddBlog(userId, "t", "", May.AddDays(day), access, May.AddDays(day), link).Id;
            new BlogTypeRepository(db).Add(id, 7, 4, May);
            return id;
        }
    }
}
