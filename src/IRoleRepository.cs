/*
 * Reads and writes GameRole records, looks them up by user id, checks role names per game id, and
 * sets a user's org id.
 */
using RenneDor.Ezsocio.DataEntities;

namespace RenneDor.Ezsocio.DataProvider
{
    public interface IRoleRepository
    {
        bool CreateRole(GameRole gameRole);
        bool UpdateGameRole(GameRole gameRole);

        GameRole GetRoleGame(int userId);

        int GetServerIdByUserId(int userId);

        /// <summary>
        /// Takes the user id first and the org id second.
        /// </summary>
        void UpdateOrdId(int userid, int orgid);

        bool validateRoleName(string rolename, int gameid);

        /// <summary>
        /// 判断用户是否创建过角色
        /// </summary>
        bool IsExist(int userId);
    }
}
