/*
 * Defines game and server reads plus user-game links. It adds and removes a user's game, lists all
 * games, searches games by name with paging, lists servers for all games, one game or one area,
 * and fetches single games or servers.
 */
using System.Collections.Generic;
using RenneDor.Ezsocio.DataEntities;

namespace RenneDor.Ezsocio.DataProvider
{
    public interface IGameRepository
    {
        /// <summary>
        /// 添加游戏帮助用户记录对应的游戏Id 用于添加角色的游戏暂时先从UserGameMap表中取
        /// 如果不存在则添加
        /// </summary>
        UserGameMap AddGameForUser(Game game, int userId);

        /// <summary>
        /// 删除用户游戏关系记录表信息
        /// </summary>
        void DeleteGameForUser(int userGameId);

        List<Game> GetAllGames();

        /// <summary>
        /// 取服务器基半径
        /// </summary>
        List<Server> GetServerInfo();

        /// <summary>
        /// 根据游戏Id取得游戏服务器信息列表
        /// </summary>
        List<Server> GetServerInfo(int gameid);

        /// <summary>
        /// 根据区域查询游戏服务器信息
        /// </summary>
        List<Server> GetServerInfo2(int gameid,string bigarea);

        /// <summary>
        /// Takes a startIndex, count and Enumeration.Sort value; GetGamesCountByName takes the same
        /// name for the total.
        /// </summary>
        List<Game> GetGamesByName(string name, int startIndex, int count,Enumeration.Sort sort);
        Game GetGame(int gameId);
        List<UserGameMap> GetGamesbyUserId(int userId);
        /// <summary>
        /// Takes an Enumeration.Load mode, like the account lookups.
        /// </summary>
        List<OrgGameMap> GetGamesbyOrgId(int OrgId, Enumeration.Load loadWay);
        int GetGamesCountByName(string name);
        /// <summary>
        /// 推荐游戏信息列表并按升序排列
        /// </summary>
        Game GetTop1GameInfo();

        /// <summary>
        /// 取最近转入的游戏服务器
        /// </summary>
        Server GetTop1Server(int gameid);
        Game GetGamesByOrgID(int orgID);
        List<int> GetGameIDSByName(string name);
        /// <summary>
        /// A second name search, paged by currentCount and countSize with no sort argument.
        /// </summary>
        List<Game> GetGamesByName(string gameOrServerName, int currentCount, int countSize);

        /// <summary>
        /// 根据服务器ID 获取服务器信息
        /// </summary>
        Server GetServer(int serverid);
    }
}
