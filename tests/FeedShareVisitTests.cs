/*
 * Tests feeds, shares and visits on the fresh database of DatabaseTest. Each test sets up rows,
 * then checks list, paging, count and delete results of FeedRepository, SharedRepository,
 * VisitedRepository and the visitor queries of BlogRepository.
 */
using System.Linq;
using RenneDor.Ezsocio.DataEntities;
using RenneDor.Ezsocio.DataProvider;
using Xunit;

namespace RenneDor.Ezsocio.Tests
{
    public class FeedShareVisitTests : DatabaseTest
    {
        [Fact]
        public void FeedReachesFriendsNotOwnFeed()
        {
            FeedRepository r = new(db);
            // User 1 posts a feed for item 5 to user 2 under type 7, and user 2 posts one for item
            // 6 to user 1 under type 8.
            r.AddFeed(1, "", 5, new() { 2 }, 0, 7, "", default);
            r.AddFeed(2, "", 6, new() { 1 }, 0, 8, "", default);
            // User 2 receives user 1's type 7 feed, whether or not the results are paged.
            Assert.Equal((1, 1), (r.FindFeeds(2, 7).Single().ActorId, r.FindFeeds(2, 7, 0, 5).Single().ActorId));
            Assert.Equal(5, r.FindHimSelfFeeds(1, 0, 5).Single().CId);
            // Paging past one feed of user 1 leaves the feed on item 5.
            Assert.Equal(5, r.FindAllFeeds(1, 1, 5).Single().CId);
            Assert.True(r.DeleteFeedById(1));
            // After feed 1 is deleted, one feed remains for user 1.
            Assert.Single(r.FindAllFeeds(1));
        }

        [Fact]
        public void Shares()
        {
            SharedRepository r = new(db);
            // User 9 has a confirmed friendship with b, the first user, who gets id 1.
            db.Friendships.Add(new Friendship { UserId = 9, FriendId = AddUser("b").Id, Confirmed = true });
            db.SaveChanges();
            r.AddShared(1, "", 9, "", 4, 2, "", "", default);
            // All three counts are non-negative, so a product of 1 means each count is exactly 1.
            Assert.Equal(1, r.GetUserSharedsCount(1) * r.GetFriendSharedsCount(9) * r.GetSharedCount(4, 2));
            // User 9 sees user 1's share as a friend's share, and the first share gets id 1.
            Assert.Equal((4, 4), (r.GetFriendShareds(9, 0, 5).Single().SourceId, r.GetSharedInfo(1).SourceId));
            Assert.True(r.DeleteShared(r.GetUserShareds(1, 0, 5).Single().Id));
        }

        [Fact]
        public void VisitorsAndHotListsMostFirst()
        {
            VisitedRepository r = new(db);
            // The org is saved by the first SaveChanges inside AddVisitor, and gets Id 1.
            db.Orgs.Add(new Org());
            int a = AddUser("a").Id, b = AddUser("b").Id;
            void Visit(int u, int id, int t) => r.AddVisitor(new Visited { UserId = u, VisitedId = id, Type = t });
            // b visits a once and a visits b twice, all with type 3. a also visits org 1 with type
            // 4.
            Visit(b, a, 3);
            Visit(a, b, 3);
            Visit(a, b, 3);
            Visit(a, 1, 4);
            Assert.Equal("b", r.GetVisitorList(a, 3, 0, 5).Single().TrueName);
            // b has two visits and a has one, so the hot list gives b, then a.
            Assert.Equal("ba", string.Concat(r.GetHotUser(default, new(2100, 1, 1)).Select(u => u.TrueName)));
            // A window that starts after all the visits counts 0.
            Assert.Equal((2, 0), (r.GetVisitedCount(b, 3, default, new(2100, 1, 1)), r.GetVisitedCount(b, 3, new(2100, 1, 1), new(2100, 1, 2))));
            Assert.Equal((1, 2), (r.GetVisitorCount(a, 3), r.FindVisited(a, 3).Count));
            BlogRepository blogs = new(db);
            // b has two visitor rows, both from a. Skipping one leaves 1, and a limit of 1 also
            // gives 1.
            Assert.Equal((2, 1, 1, 1, 1, 2), (r.FindVisitor(b, 3).Count, r.GetTopVisitor(b, 3, 1).Count, r.GetVisitor(b, 3, 1, 5).Count, blogs.GetTopVisitor(b, 1, 3).Count, blogs.GetVisitor(b, 3, 1, 5).Count, blogs.GetVisitorCount(b, 3)));
            Assert.Equal((2, "b"), (r.GetVisitedCount(a, 3), r.GetHotUser(default, new(2100, 1, 1), 1).Single().TrueName));
            // Removes both of a's visits to b, so a has made no type 3 visits left.
            r.DeleteVisitor(a, b);
            Assert.Empty(r.GetVisited(a, 3, 0, 5));
            // The type 4 visit to org 1 makes it the single hot org.
            Assert.Single(r.GetHotOrg(default, new(2100, 1, 1), 5));
        }
    }
}
