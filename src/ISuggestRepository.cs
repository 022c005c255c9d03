/*
 * Saves a user's suggestion text and returns a string result.
 */
using RenneDor.Ezsocio.DataEntities;

namespace RenneDor.Ezsocio.DataProvider
{
    public interface ISuggestRepository
    {
        string AddSuggestion(int userid,string contents);
    }
}
