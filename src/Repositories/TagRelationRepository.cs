/*
 * Manages tag links to taggable items, keyed by item id and link type. The private Of query
 * filters by item id, and the reads and deletes narrow it by type or tag. Adds are stamped with
 * the current time and saved one at a time, while updates and deletes run as direct statements.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using RenneDor.Ezsocio.DataEntities;

namespace RenneDor.Ezsocio.DataProvider
{
    public class TagRelationRepository(DataContext db) : ITagRelationRepository
    {
        public List<TagRelation> GetTagRelation(int tagableId, int tagType) => Of(tagableId).Where(r => r.Type == tagType).ToList();

        public List<TagRelation> GetAllTagRelation(int tagableId) => Of(tagableId).ToList();

        public int AddTagRelation(TagRelation entity)
        {
            // Sets the timestamp here, so any UpdateTime given by the caller is overwritten.
            entity.UpdateTime = DateTime.Now;
            db.TagRelations.Add(entity);
            db.SaveChanges();
            // The Id is read after SaveChanges has run.
            return entity.Id;
        }

        /// <summary>
        /// All stops at the first relation whose returned id is not positive. Each earlier one is
        /// already saved, and later ones are never added.
        /// </summary>
        public bool AddTagRelations(List<TagRelation> relations) => relations.All(r => AddTagRelation(r) > 0);

        public void UpdateTagRelation(int tagRelationId, int newTagId) => db.TagRelations.Where(r => r.Id == tagRelationId).ExecuteUpdate(s => s.SetProperty(r => r.TagId, newTagId));

        /// <summary>
        /// Only touches UpdateTime, leaving the tag link as it is.
        /// </summary>
        public void UpdateTagRelation(int tagRelationId) => db.TagRelations.Where(r => r.Id == tagRelationId).ExecuteUpdate(s => s.SetProperty(r => r.UpdateTime, DateTime.Now));

        public bool DeleteTagRelationById(int id) => db.TagRelations.Where(r => r.Id == id).ExecuteDelete() > 0;

        /// <summary>
        /// Despite its name, this deletes all relations of one item and type.
        /// </summary>
        public bool DeleteTagRelationById(int tagableId, int type) => Of(tagableId).Where(r => r.Type == type).ExecuteDelete() > 0;

        public bool DeleteTagRelationByAbleId(int tagableId) => Of(tagableId).ExecuteDelete() > 0;

        /// <summary>
        /// Returns the id of a matching link, or null when the item has no link to that tag with
        /// that type.
        /// </summary>
        public int? IsExistTagRelation(int tagId, int tagableId, int type) => Of(tagableId).FirstOrDefault(r => r.TagId == tagId && r.Type == type)?.Id;

        private IQueryable<TagRelation> Of(int id) => db.TagRelations.Where(r => r.TagableId == id);
    }
}
