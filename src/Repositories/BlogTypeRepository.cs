/*
 * Persists BlogType rows through the shared DataContext: Add inserts one row and saves it at once,
 * while Delete removes every row for a blog in a single database statement.
 */
using System;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using RenneDor.Ezsocio.DataEntities;

namespace RenneDor.Ezsocio.DataProvider
{
    public class BlogTypeRepository(DataContext db) : IBlogTypeRepository
    {
        public void Add(int blogId, int CId, int cType, DateTime updateTime)
        {
            db.BlogTypes.Add(new BlogType { BlogId = blogId, CId = CId, CType = cType, UpdateTime = updateTime });
            db.SaveChanges();
        }

        public void Delete(int blogId) => db.BlogTypes.Where(t => t.BlogId == blogId).ExecuteDelete();
    }
}
