/*
 * Stores letters between users and reads them by box: the inbox holds letters addressed to the
 * user, any other box type the letters they sent, both ordered by Id for paging.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using RenneDor.Ezsocio.BusinessObjects.Enumeration;
using RenneDor.Ezsocio.DataEntities;

namespace RenneDor.Ezsocio.DataProvider
{
    public class LetterRepository(DataContext db) : ILetterRepository
    {
        public void SendLetter(List<Letter> letter)
        {
            // Each letter's send time is set here from the clock, overwriting any value it
            // carried.
            letter.ForEach(l => l.SendTime = DateTime.Now);
            db.Letters.AddRange(letter);
            db.SaveChanges();
        }

        /// <summary>
        /// A ReadState of 0 counts as unread; only letters addressed to the user are counted.
        /// </summary>
        public int GetNewLetterCount(int userId) => db.Letters.Count(l => l.ToUserId == userId && l.ReadState == 0);

        public int GetTotalLetterCount(int userId, LetterBoxType boxType) => Box(userId, boxType).Count();

        public List<Letter> GetLetter(int userId, LetterBoxType boxType) => Box(userId, boxType).ToList();

        public List<Letter> GetLetter(int userId, LetterBoxType boxType, int statrIndex, int takeCount) => Box(userId, boxType).Skip(statrIndex).Take(takeCount).ToList();

        /// <summary>
        /// An empty id array matches no rows, so nothing is deleted.
        /// </summary>
        public void DeleteLetter(int[] letterIds) => db.Letters.Where(l => letterIds.Contains(l.Id)).ExecuteDelete();

        public void ChangeLetterState(int[] letterIds, int readState) => db.Letters.Where(l => letterIds.Contains(l.Id)).ExecuteUpdate(s => s.SetProperty(l => l.ReadState, readState));

        private IQueryable<Letter> Box(int userId, LetterBoxType boxType) => (boxType == LetterBoxType.Inbox ? db.Letters.Where(l => l.ToUserId == userId) : db.Letters.Where(l => l.FromUserId == userId)).OrderBy(l => l.Id);
    }
}
