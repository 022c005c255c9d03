/*
 * Links users to tags: reads a user's tags, adds links, and retags or deletes them by user and tag
 * or by link id.
 */
using System.Collections.Generic;
using RenneDor.Ezsocio.DataEntities;

namespace RenneDor.Ezsocio.DataProvider
{
    public interface IUserCustomTagRepository
    {
        List<UserCustomTag> GetUserCustomTag(int userId);
        void AddShip(int userId, int tagId);
        void UpdateShip(int userTagRelationId, int newTagId);
        bool DelShip(int userId, int tagId);
        void DelShip(int userTagRelationId);
    }
}
