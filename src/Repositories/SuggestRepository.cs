/*
 * Saves one suggestion with the current local time and returns a fixed confirmation text.
 */
using System;
using RenneDor.Ezsocio.DataEntities;

namespace RenneDor.Ezsocio.DataProvider
{
    public class SuggestRepository(DataContext db) : ISuggestRepository
    {
        public string AddSuggestion(int userid, string contents)
        {
            db.Suggestions.Add(new Suggestion { UserId = userid, Contents = contents, CreateTime = DateTime.Now });
            db.SaveChanges();
            // The text is constant and does not depend on the insert.
            return "提交成功";
        }
    }
}
