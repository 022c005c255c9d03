using System;
using System.Linq;
using RenneDor.Ezsocio.DataEntities;
using RenneDor.Ezsocio.DataProvider;
using RenneDor.Ezsocio.DataProvider.Enumeration;
using Xunit;

namespace RenneDor.Ezsocio.Tests
{
    public class AccountRepositoryTests : DatabaseTest
    {
        private readonly AccountRepository accounts;

        public AccountRepositoryTests()
        {
            accounts = new AccountRepository(db);
        }

        [Fact]
        public void RegisterAndSignIn()
        {
            User user = AddUser("li");
            Assert.Equal(1, accounts.GetCountByEmail("li@example.org"));
            Assert.True(accounts.ChangePassword("li@example.org", "new"));
            Assert.False(accounts.ChangePassword("nobody@example.org", "new"));
            accounts.UpdateOnline(user.Id, true);
            accounts.UpdateLastLoginDate(user.Id);
            accounts.SaveAvatar(user.Id);
            User read = accounts.GetSingleById(user.Id, Load.Delay);
            Assert.Equal("new", read.Password);
            Assert.True(read.Online && read.HasAvatar && read.LastLoginDate.HasValue);
            Assert.Equal("li", accounts.GetTrueNameByUserId(user.Id));
        }
    }
}
