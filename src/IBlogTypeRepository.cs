/*
 * Adds a blog-type link with its time, and deletes links keyed only by blog id.
 */
using System;

namespace RenneDor.Ezsocio.DataProvider
{
    public interface IBlogTypeRepository
    {
        void Add(int blogId, int CId, int cType, DateTime updateTime);
        void Delete(int blogId);
    }
}
