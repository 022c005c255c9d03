/*
 * Declares the storage contract for Visited records: adding and deleting them, listing and
 * counting them for a user ID and type in either direction, either paged by start index and count
 * or limited to the top N, and ranking hot users and orgs between a start and end date.
 */
namespace RenneDor.Ezsocio.DataProvider
{
    using System;
    using System.Collections.Generic;
    using RenneDor.Ezsocio.DataEntities;

    public interface IVisitedRepository
    {
        //新增
        bool AddVisitor(Visited visitor);

        //访问过的
        List<Visited> FindVisitor(int userID, int type);

        //访问者的
        List<Visited> FindVisited(int userID, int type);

        //访问过的
        List<Visited> GetTopVisitor(int userID, int type, int top);

        //访问过的数目
        int GetVisitorCount(int userID, int type);

        //访问者的数目
        int GetVisitedCount(int userID, int type);

        //访问者的
        List<Visited> GetVisited(int userId, int type,  int startIndex, int count);

        //访问过的
        List<Visited> GetVisitor(int userID, int type,  int startIndex, int count);

        void DeleteVisitor(int userId, int visitedId);

        List<User> GetHotUser(DateTime startDate, DateTime endDate);

        List<User> GetHotUser(DateTime startDate, DateTime endDate, int count);

        List<Org> GetHotOrg(DateTime startDate, DateTime endDate, int count);

        /// <summary>
        /// Overload of GetVisitedCount keyed by cId and cidType and bounded by a start and end date
        /// rather than by a user ID and type.
        /// </summary>
        int GetVisitedCount(int cId, int cidType, DateTime startDate, DateTime endDate);

        List<User> GetVisitorList(int userID, int type, int startIndex, int count);
    }
}
