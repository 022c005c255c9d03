/*
 * Stores Message records. Counts and page reads take a nullable int type, and delete and state
 * changes act on arrays of ids.
 */
using System.Collections.Generic;
using RenneDor.Ezsocio.DataEntities;

namespace RenneDor.Ezsocio.DataProvider
{
    public interface IMessageRepository
    {
        void AddMessage(Message letter);
        int GetNewMessageCount(int userId, int? type);
        int GetMessageCount(int userId, int? type);
        List<Message> GetMessage(int userId, int? type, int startIndex, int takeCount);
        bool DeleteMessage(int[] messageIds);
        void ChangeMessageState(int[] messageIds);
    }
}
