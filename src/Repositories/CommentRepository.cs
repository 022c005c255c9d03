/*
 * Reads and deletes comments and replies for a target identified by an id plus a CommentType,
 * sharing the Of filter for comments; inserts save at once and deletes run straight in the
 * database.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using RenneDor.Ezsocio.DataEntities;
using RenneDor.Ezsocio.BusinessObjects.Enumeration;

namespace RenneDor.Ezsocio.DataProvider
{
    public class CommentRepository(DataContext db) : ICommentRepository
    {
        public int SaveComment(Comment comment)
        {
            // The creation time is always set here, overwriting whatever the caller put in.
            comment.CreateTime = DateTime.Now;
            db.Comments.Add(comment);
            db.SaveChanges();
            // Id is read after SaveChanges so it holds the key filled in by the save.
            return comment.Id;
        }

        public int GetCommentsCount(int articleId, CommentType articleType) => Of(articleId, articleType).Count();

        /// <summary>
        /// Enum.Parse throws on a name that is not a CommentType member; with start 0 and
        /// int.MaxValue every matching comment is returned.
        /// </summary>
        public List<Comment> GetComments(int cid, string cidType) => GetComments(cid, Enum.Parse<CommentType>(cidType), 0, int.MaxValue);

        /// <summary>
        /// Ordering by Id keeps Skip/Take pages stable between calls.
        /// </summary>
        public List<Comment> GetComments(int cid, CommentType cidType, int starIndex, int CountSize) => Of(cid, cidType).OrderBy(c => c.Id).Skip(starIndex).Take(CountSize).ToList();

        public bool DeleteComment(int commentId) => db.Comments.Where(c => c.Id == commentId).ExecuteDelete() > 0;

        public bool DeleteComment(int articleId, CommentType articleType) => Of(articleId, articleType).ExecuteDelete() > 0;

        public bool DeleteReplyByCommentId(int commentId) => db.Replies.Where(r => r.CommentId == commentId).ExecuteDelete() > 0;

        public bool DeleteReply(int replyId) => db.Replies.Where(r => r.Id == replyId).ExecuteDelete() > 0;

        public bool DeleteReply(int articleId, CommentType articleType) => db.Replies.Where(r => r.CId == articleId && r.CType == (int)articleType).ExecuteDelete() > 0;

        private IQueryable<Comment> Of(int cid, CommentType type) => db.Comments.Where(c => c.CId == cid && c.CType == (int)type);
    }
}
