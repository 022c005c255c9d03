/*
 * Reads game servers by game, area, org, id or name, and lists the users on a server with
 * startIndex and count paging.
 */
using System.Collections.Generic;
using RenneDor.Ezsocio.DataEntities;

namespace RenneDor.Ezsocio.DataProvider
{
    public interface IServerRepository
    {
 
        List<Server> GetServerInfo(int gameid);
        List<Server> GetServerInfo();
        Server GetServerByOrgID(int orgID);
        List<Server> GetServersByGameId(int gameId);

        /// <summary>
        /// 根据区域获取服务器列表
        /// </summary>
        List<Server> GetServersByAreaId(int areaId);
        Server GetServer(int serverId);

        /// <summary>
        /// 根据服务器ID 获取服务器下的用户信息
        /// </summary>
        List<User> GetUsersByServerId(int serverId, int startIndex, int count);
        List<int> GetServerIDSByName(string name);
        /// <summary>
        /// Name search paged by currentCount and countSize instead of startIndex and count.
        /// </summary>
        List<Server> GetServerByName(string name, int currentCount, int countSize);
    }
}
