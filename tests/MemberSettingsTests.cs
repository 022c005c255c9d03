/*
 * Checks the smaller per-member stores: privacy settings, game characters, verify codes,
 * suggestions, modules and moods. Each test calls one repository and confirms the result either
 * through that repository or directly through the db sets.
 */
using RenneDor.Ezsocio.DataEntities;
using RenneDor.Ezsocio.DataProvider;
using Xunit;

namespace RenneDor.Ezsocio.Tests
{
    public class MemberSettingsTests : DatabaseTest
    {
        [Fact]
        public void Privacy()
        {
            var a = new AuthRepository(db);
            a.AddAuth(1, 3, 1);
            // Only category 3 has a row for user 1, so updating category 4 fails while updating 3
            // succeeds.
            Assert.False(a.UpdateAuth(1, 4, 2));
            // The Blog lookup is expected to read the value 2 just written for category 3.
            Assert.Equal((true, 2, 1), (a.UpdateAuth(1, 3, 2), a.GetAccessPopedom(BusinessObjects.Enumeration.AuthCategory.Blog, 1), a.GetAuth(1).Count));
        }

        [Fact]
        public void Characters()
        {
            var r = new RoleRepository(db);
            var g = new GameRole { UserId = 1, RoleName = "x" };
            r.CreateRole(g);
            // The same tracked entity is changed and passed back, so UpdateGameRole sees the new
            // ServerId.
            g.ServerId = 5;
            r.UpdateGameRole(g);
            r.UpdateOrdId(1, 9);
            Assert.Equal((5, 9, true), (r.GetServerIdByUserId(1), r.GetRoleGame(1).OrgId, r.IsExist(1)));
            // validateRoleName returns false for the existing name "x" and true for the unused
            // "y".
            Assert.True(!r.validateRoleName("x", 0) && r.validateRoleName("y", 0));
        }

        [Fact]
        public void Codes()
        {
            Assert.True(new VerifyCodeRepository(db).Create(new VerifyCode()));
            Assert.Single(db.VerifyCodes);
        }

        [Fact]
        public void Suggestions()
        {
            // AddSuggestion reports its result as a text message, which is compared exactly.
            Assert.Equal("提交成功", new SuggestRepository(db).AddSuggestion(1, "hi"));
            Assert.Equal("hi", Assert.Single(db.Suggestions).Contents);
        }

        [Fact]
        public void Modules()
        {
            db.Modules.AddRange(new Module(), new Module());
            db.SaveChanges();
            var m = new ModuleRepository(db);
            // Module 2 is mapped to user 1, so the user's list holds that single module.
            m.AddModuleForUser(2, 1);
            Assert.Equal((2, 2, 2), (m.GetAllModules().Count, Assert.Single(m.GetModulesByUserId(1)).Id, m.GetModuleByModuleId(2).Id));
        }

        [Fact]
        public void Moods()
        {
            var m = new MoodRepository(db);
            for (int i = 0; i < 3; i++)
            {
                // All three statuses keep the default user id 0, which the mood queries below use.
                new AccountRepository(db).AddStatus(new UserStatus());
            }
            // Ids 1 to 3 ordered newest first as 3, 2, 1, with one row skipped and two taken, give
            // 2, 1, which fits id 1 at index 1.
            Assert.Equal((1, 3), (m.GetAllByUserId(0, 1, 2)[1].Id, m.GetAllByUserIdCount(0)));
            m.DeleteUserStatus(1);
            Assert.Null(m.GetStatusById(1));
        }
    }
}
