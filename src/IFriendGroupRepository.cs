/*
 * Stores friend groups: insert and fetch return a FriendGroup, update takes one, and delete takes
 * an id.
 */
using RenneDor.Ezsocio.DataEntities;

namespace RenneDor.Ezsocio.DataProvider
{
    public interface IFriendGroupRepository
    {
        void Delete(int id);
        void Update(FriendGroup group);
        FriendGroup Insert(FriendGroup group);
        FriendGroup GetSingle(int groupId);
    }
}
