/*
 * Checks game, server, game-area and pinyin-key lookups. Tests mostly seed entities directly
 * through db, save them, and then read them back through GameRepository, ServerRepository,
 * GameAreaRepository and HzPyRepository, relying on ids assigned from 1 in insertion order. Games
 * builds a fresh repository on each access, all over the same db, so no repository state carries
 * between calls.
 */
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
        private GameRepository Games => new(db);

        [Fact]
        public void Catalogue()
        {
            // The game saved through the OrgGameMap gets id 1; the servers get ids 1 to 3, and
            // only server 3 belongs to game 2 and area 3.
            db.AddRange(new OrgGameMap { OrgId = 5, Game = new Game { Name = "wow" } }, new Server { GameId = 1, Name = "T" }, new Server { GameId = 1, Name = "U", BigArea = "n" }, new Server { GameId = 2, AreaId = 3 }, new GameArea { GameId = 1 });
            db.SaveChanges();
            // Load.Normal fills the Game navigation, while Load.Delay below leaves it null.
            Assert.Equal("wow", Games.GetGamesbyOrgId(5, Load.Normal)[0].Game.Name);
            Assert.Null(Games.GetGamesbyOrgId(5, Load.Delay)[0].Game);
            Assert.Equal(1, Games.GetGamesByName("T", 0, 5).Single().Id);
            // Of game 1's servers T and U, U is the one expected as the top server.
            Assert.Equal("U", Games.GetTop1Server(1).Name);
            Assert.Equal("U", Games.GetServerInfo2(1, "n").Single().Name);
            Assert.Single(new GameAreaRepository(db).GetGameAreaByGameId(1));
            ServerRepository s = new(db);
            // GetServerInfo counts all three servers without an argument and only game 1's two
            // servers when given the game id.
            Assert.Equal((1, 1, 1, "wow", "wow", 3, 2), (Games.GetAllGames().Count, Games.GetGamesCountByName("w"), Games.GetGameIDSByName("o").Single(), Games.GetGamesByOrgID(5).Name, Games.GetTop1GameInfo().Name, Games.GetServerInfo().Count, Games.GetServerInfo(1).Count));
            Assert.Equal(("wow", "U", 3), (Games.GetGame(1).Name, Games.GetServer(2).Name, s.GetServer(3).AreaId));
            Assert.Equal((3, 2, 2, 3), (s.GetServerInfo().Count, s.GetServerInfo(1).Count, s.GetServersByGameId(1).Count, s.GetServersByAreaId(3).Single().Id));
            Assert.Equal(2, s.GetServerIDSByName("U").Single());
        }

        [Fact]
        public void AddGameAndSorts()
        {
            "abcb".ToList().ForEach(c => Games.AddGameForUser(new Game { Name = c + "" }, 1));
            Games.DeleteGameForUser(1);
            Assert.Equal(3, Games.GetGamesbyUserId(1).Count);
            // With an empty keyword all three games match; the expected strings show Default in
            // insertion order, Latest newest first, and Popular with the twice-added b first, then
            // c, then a.
            Assert.Equal("abc cba bca", string.Join(" ", new[] { Sort.Default, Sort.Latest, Sort.Popular }.Select(s => string.Concat(Games.GetGamesByName("", 0, 9, s).Select(g => g.Name)))));
        }

        [Fact]
        public void Servers()
        {
            AddUser("li");
            AddUser("wu");
            db.AddRange(new Server { Name = "s" }, new OrgServerMap { OrgId = 5, ServerId = 1 }, new GameRole { UserId = 2, ServerId = 1 }, new GameRole { UserId = 1, ServerId = 1 });
            db.SaveChanges();
            // User 2 is expected even though its role was added before user 1's.
            Assert.Equal(2, new ServerRepository(db).GetUsersByServerId(1, 1, 5).Single().Id);
            Assert.Equal(1, new ServerRepository(db).GetServerByOrgID(5).Id);
            Assert.Equal(1, new ServerRepository(db).GetServerByName("s", 0, 5).Single().Id);
        }

        [Fact]
        public void PinyinKeys()
        {
            db.AddRange(new Game { Name = "魔兽世界" }, new Game { Name = "天魔" }, new Server { Name = "魔域" });
            db.SaveChanges();
            HzPyRepository keys = new(db);
            // The two game keys are built first, so the key added next gets id 3, the one
            // UpdateUsedTimes raises.
            keys.UpdateGameKey();
            keys.AddKey("魔力", KeyType.Game);
            keys.UpdateUsedTimes(3);
            keys.UpdateServerKey();
            // The added key comes first, and the game whose matching character is not at the start
            // of its name is left out.
            Assert.Equal(new[] { "魔力", "魔兽世界" }, keys.GetHz("mo", KeyType.Game).Select(h => h.Hz));
            Assert.Equal("魔域", keys.GetHz("mo", KeyType.Server).Single().Hz);
        }
    }
}
