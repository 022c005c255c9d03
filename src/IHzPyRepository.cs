/*
 * Stores keys by KeyType. It adds a key string, reads HzPyDictionary entries by a py string, bumps
 * usage for one key id, and has parameterless calls for server and game keys.
 */
using System.Collections.Generic;
using RenneDor.Ezsocio.BusinessObjects;
using RenneDor.Ezsocio.DataEntities;
using KeyType = RenneDor.Ezsocio.BusinessObjects.Enumeration.KeyType;

namespace RenneDor.Ezsocio.DataProvider
{
    public interface IHzPyRepository
    {
        void AddKey(string hz, KeyType keyType);
        List<HzPyDictionary> GetHz(string py, KeyType keyType);
        void UpdateUsedTimes(int keyId);
        void UpdateServerKey();
        void UpdateGameKey();
    }
}
