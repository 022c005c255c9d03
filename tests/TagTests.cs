/*
 * Covers tags, tag relations, member custom tags and server news. Looking up an unknown tag name
 * gives null, and AddTag returns a nullable id that is null when the name already exists. The news
 * test builds rows with the helper N and checks date-range counts against paged lists.
 */
using System;
using System.Collections.Generic;
using RenneDor.Ezsocio.DataEntities;
using RenneDor.Ezsocio.DataProvider;
using Xunit;

namespace RenneDor.Ezsocio.Tests
{
    public class TagTests : DatabaseTest
    {
        [Fact]
        public void TagsAndUnknownNameHasNoId()
        {
            TagRepository t = new(db);
            t.AddTag("a");
            Assert.Null(t.GetTagIdByName("b"));
            // A second tag with the same name is refused, so AddTag returns null.
            Assert.Null(t.AddTag("a"));
            Assert.Equal(("a", "a"), (t.GetTagByName("a").Name, t.GetTagsByTagID(new() { 1 })[0].Name));
            Assert.Equal("a", t.GetTagsByNews(new() { new ServerNews { TagId = 1 } })[0].Name);
            // Tag 5 does not exist, so no system tags come back.
            Assert.Empty(t.GetSystemTag(5));
            t.DeleteTag(1);
            Assert.Null(t.GetTagNameById(1));
        }

        [Fact]
        public void TagRelationsAndIsExist()
        {
            TagRelationRepository r = new(db);
            // The new relation is moved to tag 5, so it is found with the default type 0 but not
            // with type 3.
            r.UpdateTagRelation(r.AddTagRelation(new TagRelation { TagId = 1, TagableId = 7 }), 5);
            Assert.NotNull(r.IsExistTagRelation(5, 7, 0));
            Assert.Null(r.IsExistTagRelation(5, 7, 3));
            // Two more relations for tagable 7 are added, giving three in all, one of them type 3.
            Assert.True(r.AddTagRelations(new() { new() { TagableId = 7, Type = 3 }, new() { TagableId = 7 } }));
            Assert.Equal((1, 3), (r.GetTagRelation(7, 3).Count, r.GetAllTagRelation(7).Count));
            DateTime added = r.GetAllTagRelation(7)[0].UpdateTime;
            r.UpdateTagRelation(1);
            // Updating relation 1 again stamps an UpdateTime later than the captured one.
            Assert.True(r.GetAllTagRelation(7)[0].UpdateTime > added);
            // The three deletes run left to right and stop at the first false.
            Assert.True(r.DeleteTagRelationById(3) && r.DeleteTagRelationById(7, 3) && r.DeleteTagRelationByAbleId(7));
        }

        [Fact]
        public void MembersOwnTags()
        {
            UserCustomTagRepository u = new(db);
            // Tag a gets id 1 and the relation for member 2 gets id 1.
            u.AddShip(2, new TagRepository(db).AddTag("a").Value);
            // Relation 1 is moved to tag b, which is what member 2's list shows next.
            u.UpdateShip(1, new TagRepository(db).AddTag("b").Value);
            Assert.Equal("b", u.GetUserCustomTag(2)[0].Tag.Name);
            Assert.True(u.DelShip(2, 2));
            u.AddShip(3, 1);
            // Relation 1 is already gone, so the new link for member 3 has id 2, and this
            // one-argument delete removes it, which fits deletion by relation id.
            u.DelShip(2);
            Assert.Empty(u.GetUserCustomTag(3));
        }

        [Fact]
        public void NewsAndCountAgreesWithList()
        {
            ServerNewsRepository n = new(db);
            new TagRepository(db).AddTag("a");
            // Rows 1 and 2 match server 1, tag 1 and today; row 3 is on server 2, row 4 has tag 9,
            // and row 5 is nine days old, so each of the last three misses one filter.
            n.InsertAll(new List<ServerNews> { N(), N(), N(2), N(1, 0, 9), N(1, -9) });
            DateTime d = DateTime.Today;
            Assert.Equal(2, n.GetServerNewsCountByTagName("a", 1, d, d));
            // Two rows match, and skipping one leaves a single row.
            Assert.Single(n.GetServerNewsListByTagName("a", 1, d, d, 1, 9));
            Assert.Equal((2, 1), (n.GetServerNewsCount(1, 1, d, d), n.GetServerNewsList(1, 1, d, d, 1, 9).Count));
            n.DelAll(new() { 1, 2 });
            Assert.True(n.Delete(3));
            // Rows 4 and 5 remain, and both keep the default blog id and tag type of 0.
            Assert.Equal(2, n.GetIDsByBlogIDAndTagType(0, 0).Count);
            n.UpdateByBlogID(0, 0, "x", "", 1);
            Assert.Equal("x", n.GetTagIDByBlogID(0, 0)[1].Title);
        }

        /// <summary>
        /// With no arguments this builds a row for server 1, dated today, with tag 1.
        /// </summary>
        private static ServerNews N(int server = 1, int days = 0, int tag = 1) => new ServerNews { TagId = tag, ServerId = server, CreateTime = DateTime.Today.AddDays(days) };
    }
}
