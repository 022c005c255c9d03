/*
 * Looks up, adds and deletes tags by name or id, and collects the tags used by server news. AddTag
 * relies on GetTagIdByName so that a name is stored at most once through this path.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using RenneDor.Ezsocio.DataEntities;

namespace RenneDor.Ezsocio.DataProvider
{
    public class TagRepository(DataContext db) : ITagRepository
    {
        public Tag GetTagByName(string tagName) => db.Tags.FirstOrDefault(t => t.Name == tagName);

        public int? GetTagIdByName(string tagName) => GetTagByName(tagName)?.Id;

        /// <summary>
        /// Returns null when the name already exists, otherwise the id of the new tag after
        /// SaveChanges.
        /// </summary>
        public int? AddTag(string tagName)
        {
            if (GetTagIdByName(tagName) != null)
            {
                return null;
            }
            Tag tag = new Tag { Name = tagName };
            db.Tags.Add(tag);
            db.SaveChanges();
            return tag.Id;
        }

        public void DeleteTag(int tagId) => db.Tags.Where(t => t.Id == tagId).ExecuteDelete();

        /// <summary>
        /// Null when no tag has that id.
        /// </summary>
        public string GetTagNameById(int tagId) => db.Tags.FirstOrDefault(t => t.Id == tagId)?.Name;

        /// <summary>
        /// Duplicate TagIds in the news collapse, since the query matches with Contains and returns
        /// each tag once.
        /// </summary>
        public List<Tag> GetTagsByNews(List<ServerNews> news) => GetTagsByTagID(news.ConvertAll(n => n.TagId));

        /// <summary>
        /// Returns up to count system tags, lowest Id first.
        /// </summary>
        public List<Tag> GetSystemTag(int count) => db.Tags.Where(t => t.IsSystem).OrderBy(t => t.Id).Take(count).ToList();

        public List<Tag> GetTagsByTagID(List<int> tagIDs) => db.Tags.Where(t => tagIDs.Contains(t.Id)).ToList();
    }
}
