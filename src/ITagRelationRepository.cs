using System.Collections.Generic;
using RenneDor.Ezsocio.DataEntities;

namespace RenneDor.Ezsocio.DataProvider
{
    /// <summary>
    /// 标签关系的数据持久操作类,该类中方法仅需要被定死的类调用
    /// </summary>
    public interface ITagRelationRepository
    {
        /// <summary>
        /// 获取某给定标签体的所有标签
        /// </summary>
        /// <param name="tagableId">标签体ID</param>
        /// <param name="tagType">标签类型</param>
        /// <returns>标签集合</returns>
        List<TagRelation> GetTagRelation(int tagableId, int tagType);
        /// <summary>
        /// Returns the relations of every tag type for the item.
        /// </summary>
        List<TagRelation> GetAllTagRelation(int tagableId);
        /// <summary>
        /// 增加标签
        /// </summary>
        /// <param name="entity">关系实体对象信息</param>
        /// <returns>操作结果</returns>
        int AddTagRelation(TagRelation entity);

        /// <summary>
        /// Points an existing relation at a different tag.
        /// </summary>
        void UpdateTagRelation(int tagRelationId, int newTagId);

        /// <summary>
        /// Deletes one relation by its id and reports the result.
        /// </summary>
        bool DeleteTagRelationById(int id);

        /// <summary>
        /// Deletes every relation of the item for one type.
        /// </summary>
        bool DeleteTagRelationById(int tagableId, int type);

        /// <summary>
        /// 修改标签体的时间
        /// </summary>
        void UpdateTagRelation(int tagRelationId);

        /// <summary>
        /// 判断该关系是否存在（查同一tagId下的同一tagableId）
        /// </summary>
        /// <param name="tagId">标签id</param>
        /// <param name="tagableId">关系Id</param>
        /// <param name="type">类型1：新闻 2：博文 3：用户 4：公会</param>
        int? IsExistTagRelation(int tagId, int tagableId, int type);


        /// <summary>
        /// 根据标签体的ID删除标签
        /// </summary>
        bool DeleteTagRelationByAbleId(int tagableId);

        /// <summary>
        /// Adds several relations and reports whether all of them were stored.
        /// </summary>
        bool AddTagRelations(List<TagRelation> relations);
    }
}
