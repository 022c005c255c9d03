/*
 * Links users to custom tags. Reads load the linked Tag, adds save at once, and updates and
 * deletes run as direct statements, either by link id or by user and tag pair.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using RenneDor.Ezsocio.DataEntities;

namespace RenneDor.Ezsocio.DataProvider
{
    public class UserCustomTagRepository(DataContext db) : IUserCustomTagRepository
    {
        /// <summary>
        /// Include fills each link's Tag navigation in the same query.
        /// </summary>
        public List<UserCustomTag> GetUserCustomTag(int userId) => db.UserCustomTags.Include(u => u.Tag).Where(u => u.UserId == userId).ToList();

        public void AddShip(int userId, int tagId)
        {
            db.UserCustomTags.Add(new UserCustomTag { UserId = userId, TagId = tagId });
            db.SaveChanges();
        }

        public void UpdateShip(int userTagRelationId, int newTagId) => db.UserCustomTags.Where(u => u.Id == userTagRelationId).ExecuteUpdate(s => s.SetProperty(u => u.TagId, newTagId));

        /// <summary>
        /// Removes every link between that user and tag, and is true if any was removed.
        /// </summary>
        public bool DelShip(int userId, int tagId) => db.UserCustomTags.Where(u => u.UserId == userId && u.TagId == tagId).ExecuteDelete() > 0;

        public void DelShip(int userTagRelationId) => db.UserCustomTags.Where(u => u.Id == userTagRelationId).ExecuteDelete();
    }
}
