/*
 * Reads and deletes user status entries; the paged list is newest first by descending Id, and
 * GetStatusById returns null when the id is unknown.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using RenneDor.Ezsocio.DataEntities;

namespace RenneDor.Ezsocio.DataProvider
{
    public class MoodRepository(DataContext db) : IMoodRepository
    {
        public List<UserStatus> GetAllByUserId(int userId, int startIndex, int count) => db.UserStatuses.Where(s => s.UserId == userId).OrderByDescending(s => s.Id).Skip(startIndex).Take(count).ToList();

        public int GetAllByUserIdCount(int userId) => db.UserStatuses.Count(s => s.UserId == userId);

        /// <summary>
        /// The delete runs in the database at once without loading the row.
        /// </summary>
        public void DeleteUserStatus(int moodId) => db.UserStatuses.Where(s => s.Id == moodId).ExecuteDelete();

        public UserStatus GetStatusById(int id) => db.UserStatuses.FirstOrDefault(s => s.Id == id);
    }
}
