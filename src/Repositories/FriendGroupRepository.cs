/*
 * Basic create, read, update and delete for friend groups; writes save at once, and GetSingle
 * returns null when no group has the id.
 */
using System.Linq;
using Microsoft.EntityFrameworkCore;
using RenneDor.Ezsocio.DataEntities;

namespace RenneDor.Ezsocio.DataProvider
{
    public class FriendGroupRepository(DataContext db) : IFriendGroupRepository
    {
        public void Delete(int id) => db.FriendGroups.Where(g => g.Id == id).ExecuteDelete();

        public void Update(FriendGroup group)
        {
            // Update marks the whole entity as modified, so every column of the row is overwritten
            // from the passed object.
            db.Update(group);
            db.SaveChanges();
        }

        public FriendGroup Insert(FriendGroup group)
        {
            db.FriendGroups.Add(group);
            db.SaveChanges();
            return group;
        }

        public FriendGroup GetSingle(int groupId) => db.FriendGroups.FirstOrDefault(g => g.Id == groupId);
    }
}
