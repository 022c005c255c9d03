/*
 * Reads and writes per-user Access values in IndividualPopedoms, one per Category. AddAuth inserts
 * a row, while UpdateAuth changes only existing rows and returns false when none match, so a
 * category must be added before it can be updated. GetAccessPopedom falls back to 0 when no row
 * exists.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using RenneDor.Ezsocio.BusinessObjects.Enumeration;
using RenneDor.Ezsocio.DataEntities;

namespace RenneDor.Ezsocio.DataProvider
{
    public class AuthRepository(DataContext db) : IAuthRepository
    {
        public List<IndividualPopedom> GetAuth(int userid) => db.IndividualPopedoms.Where(p => p.UserId == userid).ToList();

        public void AddAuth(int userid, int Category, int Access)
        {
            db.IndividualPopedoms.Add(new IndividualPopedom { UserId = userid, Category = Category, Access = Access });
            db.SaveChanges();
        }

        /// <summary>
        /// Returns true when at least one row with that user and Category changed.
        /// </summary>
        public bool UpdateAuth(int userid, int Category, int Access) => db.IndividualPopedoms.Where(p => p.UserId == userid && p.Category == Category).ExecuteUpdate(s => s.SetProperty(p => p.Access, Access)) > 0;

        /// <summary>
        /// The enum is cast to int to match the stored Category; for example, AuthCategory.Contact
        /// compares with 2.
        /// </summary>
        public int GetAccessPopedom(AuthCategory pdCategory, int userID) => db.IndividualPopedoms.FirstOrDefault(p => p.UserId == userID && p.Category == (int)pdCategory)?.Access ?? 0;
    }
}
