/*
 * Defines letter storage: sending a batch, counting new letters or letters per box, reading a box
 * whole or paged, and deleting or changing state for many letters at once through id arrays.
 */
using System.Collections.Generic;
using RenneDor.Ezsocio.BusinessObjects;
using RenneDor.Ezsocio.DataEntities;
using LetterBoxType = RenneDor.Ezsocio.BusinessObjects.Enumeration.LetterBoxType;

namespace RenneDor.Ezsocio.DataProvider
{
    public interface ILetterRepository
    {
        void SendLetter(List<Letter> letter);


        int GetNewLetterCount(int userId);
        int GetTotalLetterCount(int userId, LetterBoxType boxType);
        List<Letter> GetLetter(int userId, LetterBoxType boxType);
        /// <summary>
        /// Paged by a start index and a take count for one box.
        /// </summary>
        List<Letter> GetLetter(int userId, LetterBoxType boxType, int statrIndex, int takeCount);
        void DeleteLetter(int[] letterIds);
        void ChangeLetterState(int[] letterIds, int readState);
    }
}
