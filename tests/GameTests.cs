using System.Linq;
using RenneDor.Ezsocio.BusinessObjects.Enumeration;
using RenneDor.Ezsocio.DataEntities;
using RenneDor.Ezsocio.DataProvider;
using RenneDor.Ezsocio.DataProvider.Enumeration;
using Xunit;

namespace RenneDor.Ezsocio.Tests
{
    public class GameTests : DatabaseTest
    {
        [Fact]
        public void Catalogue()
        {
            db.AddRange(new OrgGameMap { OrgId = 5, Game = new Game { Name = "wow" } }, new Server { GameId = 1, Name = "T" }, new Server { GameId = 1, Name = "U", BigArea = "n" }, new GameArea { GameId = 1 });
            db.SaveChanges();
            Assert.Equal("wow", new GameRepository(db).GetGamesbyOrgId(5, Load.Normal)[0].Game.Name);
            Assert.Equal(1, new GameRepository(db).GetGamesByName("T", 0, 5).Single().Id);
            Assert.Equal("U", new GameRepository(db).GetTop1Server(1).Name);
            Assert.Equal("U", new GameRepository(db).GetServerInfo2(1, "n").Single().Name);
            Assert.Single(new GameAreaRepository(db).GetGameAreaByGameId(1));
        }

        [Fact]
        public void AddGameAndSorts()
        {
            "abcb".ToList().ForEach(c => new GameRepository(db).AddGameForUser(new Game { Name = c + "" }, 1));
            new GameRepository(db).DeleteGameForUser(1);
            Assert.Equal(3, new GameRepository(db).GetGamesbyUserId(1).Count);
            Assert.Equal("abc cba bca", string.Join(" ", new[] { Sort.Default, Sort.Latest, Sort.Popular }.Select(s => string.Concat(new GameRepository(db).GetGamesByName("", 0, 9, s).Select(g => g.Name)))));
        }

        [Fact]
        public void Servers()
        {
            AddUser("li");
            AddUser("wu");
            db.AddRange(new Server { Name = "s" }, new OrgServerMap { OrgId = 5, ServerId = 1 }, new GameRole { UserId = 2, ServerId = 1 }, new GameRole { UserId = 1, ServerId = 1 });
            db.SaveChanges();
            Assert.Equal(2, new ServerRepository(db).GetUsersByServerId(1, 1, 5).Single().Id);
            Assert.Equal(1, new ServerRepository(db).GetServerByOrgID(5).Id);
            Assert.Equal(1, new ServerRepository(db).GetServerByName("s", 0, 5).Single().Id);
        }

        [Fact]
        public void PinyinKeys()
        {
            db.AddRange(new Game { Name = "魔兽世界" }, new Game { Name = "天魔" });
            db.SaveChanges();
            HzPyRepository keys = new HzPyRepository(db);
            keys.UpdateGameKey();
            keys.AddKey("魔力", KeyType.Game);
            keys.UpdateUsedTimes(3);
            Assert.Equal(new[] { "魔力", "魔兽世界" }, keys.GetHz("mo", KeyType.Game).Select(h => h.Hz));
        }
    }
}
