using System.Collections.Generic;
using RenneDor.Ezsocio.BusinessObjects;
using RenneDor.Ezsocio.DataEntities;
using CommentType = RenneDor.Ezsocio.BusinessObjects.Enumeration.CommentType;

namespace RenneDor.Ezsocio.DataProvider
{
    /// <summary>
    /// Comments and replies on posts of several kinds. Replies are stored apart from comments, so
    /// deleting a comment does not remove its replies.
    /// </summary>
    public interface ICommentRepository
    {
        /// <summary>
        /// Returns the id of the new comment.
        /// </summary>
        int SaveComment(Comment comment);
        int GetCommentsCount(int articleId, CommentType articleType);
        /// <summary>
        /// This overload takes the type as a string, while the others use the CommentType enum.
        /// </summary>
        List<Comment> GetComments(int cid, string cidType);
        /// <summary>
        /// Paged list; starIndex is the first row and CountSize the number of rows.
        /// </summary>
        List<Comment> GetComments(int cid, CommentType cidType, int starIndex, int CountSize);

        /// <summary>
        /// 删除评论
        /// </summary>
        /// <param name="commentId">评论id</param>
        bool DeleteComment(int commentId);

        /// <summary>
        /// 根据文章信息删除评论
        /// </summary>
        /// <param name="articleId">文章id</param>
        /// <param name="articleType">文章类型</param>
        bool DeleteComment(int articleId, CommentType articleType);

        /// <summary>
        /// 根据评论id删除回复
        /// </summary>
        /// <param name="commentId">评论id</param>
        bool DeleteReplyByCommentId(int commentId);

        /// <summary>
        /// 根据回复id删除回复
        /// </summary>
        /// <param name="replyId">回复id</param>
        bool DeleteReply(int replyId);

        /// <summary>
        /// 根据文章信息删除回复
        /// </summary>
        /// <param name="articleId">文章id</param>
        /// <param name="articleType">文章类型</param>
        bool DeleteReply(int articleId, CommentType articleType);
    }
}
