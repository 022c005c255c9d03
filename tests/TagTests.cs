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
            TagRepository t = new TagRepository(db);
            t.AddTag("a");
            Assert.Null(t.GetTagIdByName("b"));
            Assert.Equal("a", t.GetTagsByNews(new() { new ServerNews { TagId = 1 } })[0].Name);
            Assert.Empty(t.GetSystemTag(5));
            t.DeleteTag(1);
            Assert.Null(t.GetTagNameById(1));
        }

        [Fact]
        public void TagRelationsAndIsExist()
        {
            TagRelationRepository r = new TagRelationRepository(db);
            r.UpdateTagRelation(r.AddTagRelation(new TagRelation { TagId = 1, TagableId = 7 }), 5);
            Assert.NotNull(r.IsExistTagRelation(5, 7, 0));
            Assert.Null(r.IsExistTagRelation(5, 7, 3));
            Assert.True(r.DeleteTagRelationByAbleId(7));
        }

        [Fact]
        public void MembersOwnTags()
        {
            UserCustomTagRepository u = new UserCustomTagRepository(db);
            u.AddShip(2, new TagRepository(db).AddTag("a").Value);
            Assert.Equal("a", u.GetUserCustomTag(2)[0].Tag.Name);
            Assert.True(u.DelShip(2, 1));
        }

        [Fact]
        public void NewsAndCountAgreesWithList()
        {
            ServerNewsRepository n = new ServerNewsRepository(db);
            new TagRepository(db).AddTag("a");
            n.InsertAll(new List<ServerNews> { N(), N(), N(2), N(1, 0, 9), N(1, -9) });
            DateTime d = DateTime.Today;
            Assert.Equal(2, n.GetServerNewsCountByTagName("a", 1, d, d));
            Assert.Single(n.GetServerNewsListByTagName("a", 1, d, d, 1, 9));
            Assert.Equal(5, n.GetIDsByBlogIDAndTagType(0, 0).Count);
            n.UpdateByBlogID(0, 0, "x", "", 1);
            Assert.Equal("x", n.GetTagIDByBlogID(0, 0)[4].Title);
        }

        private static ServerNews N(int server = 1, int days = 0, int tag = 1) => new ServerNews { TagId = tag, ServerId = server, CreateTime = DateTime.Today.AddDays(days) };
    }
}
