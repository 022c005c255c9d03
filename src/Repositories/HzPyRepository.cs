/*
 * Maps Chinese game and server names to pinyin keys: each name is stored with a lowercase ASCII
 * key, GetHz finds keys by prefix ranked by UsedTimes, and the rebuild methods replace all keys of
 * one type from the current names.
 */
using System.Collections.Generic;
using System.Linq;
using ICU4N.Text;
using Microsoft.EntityFrameworkCore;
using RenneDor.Ezsocio.BusinessObjects.Enumeration;
using RenneDor.Ezsocio.DataEntities;

namespace RenneDor.Ezsocio.DataProvider
{
    public class HzPyRepository(DataContext db) : IHzPyRepository
    {
        public void AddKey(string hz, KeyType keyType) => AddKeys([hz], keyType);

        public List<HzPyDictionary> GetHz(string py, KeyType keyType) =>
            db.HzPyDictionaries.Where(h => h.KeyType == (int)keyType && h.Py.StartsWith(py)).OrderByDescending(h => h.UsedTimes).ToList();

        public void UpdateUsedTimes(int keyId) => db.HzPyDictionaries.Where(h => h.Id == keyId).ExecuteUpdate(s => s.SetProperty(h => h.UsedTimes, h => h.UsedTimes + 1));

        public void UpdateServerKey() => Rebuild(KeyType.Server, db.Servers.Select(s => s.Name));

        public void UpdateGameKey() => Rebuild(KeyType.Game, db.Games.Select(g => g.Name));

        private void Rebuild(KeyType keyType, IQueryable<string> names)
        {
            // The delete runs at once as its own statement, so a failure while adding leaves this
            // type with no keys; used counts are not carried over.
            db.HzPyDictionaries.Where(h => h.KeyType == (int)keyType).ExecuteDelete();
            AddKeys(names.Distinct().ToList(), keyType);
        }

        private void AddKeys(List<string> words, KeyType keyType)
        {
            // The ICU transform turns Han characters into pinyin and then strips tone marks; e.g.
            // 中国 becomes zhōng guó, then zhongguo once spaces are removed and it is lowercased.
            Transliterator pinyin = Transliterator.GetInstance("Han-Latin; Latin-ASCII");
            db.HzPyDictionaries.AddRange(words.Select(hz => new HzPyDictionary { Hz = hz, Py = pinyin.Transliterate(hz).Replace(" ", "").ToLower(), KeyType = (int)keyType }));
            db.SaveChanges();
        }
    }
}
