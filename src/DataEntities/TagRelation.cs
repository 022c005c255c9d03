/*
 * Attaches a TagId to a TagableId whose meaning depends on Type: BlogRepository.Tagged reads 2 as
 * a blog id, 3 as a user id and 4 as an org id.
 */
using System;

namespace RenneDor.Ezsocio.DataEntities
{
    public class TagRelation
    {
        public int Id { get; set; }
        public int TagId { get; set; }
        public int TagableId { get; set; }
        public int Type { get; set; }
        public DateTime UpdateTime { get; set; }
    }
}
