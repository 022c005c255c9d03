/*
 * Defines feed storage. It adds one feed entry with a list of friend ids, reads a user's feeds
 * with an optional category filter and optional paging, reads only the user's own feeds, and
 * deletes by feed id.
 */
using System;
using System.Collections.Generic;
using RenneDor.Ezsocio.DataEntities;

namespace RenneDor.Ezsocio.DataProvider
{
    public interface IFeedRepository
    {
        void AddFeed(int currentUserID, string currentUserTrueName, int cid, List<int> friendIDs, int type, int category, string content, DateTime createTime);
        List<Feed> FindAllFeeds(int userID);
        List<Feed> FindAllFeeds(int userID, int startIndex, int Count);
        List<Feed> FindFeeds(int userID, int category);
        List<Feed> FindFeeds(int userID, int category, int startIndex, int Count);
        List<Feed> FindHimSelfFeeds(int userId, int startIndex, int count);
        bool DeleteFeedById(int feedID);
    }
}
