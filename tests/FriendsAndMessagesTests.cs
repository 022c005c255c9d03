using System.Linq;
using RenneDor.Ezsocio.BusinessObjects.Enumeration;
using RenneDor.Ezsocio.DataEntities;
using RenneDor.Ezsocio.DataProvider;
using Xunit;

namespace RenneDor.Ezsocio.Tests
{
    public class FriendsAndMessagesTests : DatabaseTest
    {
        [Fact]
        public void FriendsAndGroupsEmptyKeywordReturnsAll()
        {
            var f = new FriendRepository(db);
            int a = AddUser("a").Id, b = AddUser("b").Id;
            f.Insert(new Friendship { UserId = a, FriendId = b, GroupId = new FriendGroupRepository(db).Insert(new FriendGroup()).Id });
            f.Through(a, b, "hi");
            Assert.Equal((true, 1, 1, "hi"), (f.IsFriend(b, a), f.GetFriends(a, null).Count, f.GetFriends(a, "").Count, f.GetFriends(a, "b@").Single().Note));
        }

        [Fact]
        public void RequestsAndNotices()
        {
            var ap = new ApproveRepository(db);
            ap.Insert(new Approve { ToUserId = 2, Type = 1 });
            ap.Insert(new Approve { ToUserId = 2, Type = 2 });
            ap.UpdateIsNew(2);
            Assert.Equal((0, 1, 1, 2), (ap.NewMessageCount(2), ap.FriendMessages(2, 0, 9).Count, ap.GetJoinMessage(2, 0, 9).Count, ap.GetApprovesByToId(2, 1, 2).Single().Id));
        }

        [Fact]
        public void LettersInboxAgainstOutbox()
        {
            var l = new LetterRepository(db);
            l.SendLetter(new[] { new Letter { ToUserId = 2 }, new Letter { ToUserId = 2 }, new Letter { FromUserId = 2 } }.ToList());
            l.ChangeLetterState(new[] { 1 }, 1);
            Assert.Equal((1, 2, 1), (l.GetNewLetterCount(2), l.GetTotalLetterCount(2, LetterBoxType.Inbox), l.GetLetter(2, LetterBoxType.Outbox, 0, 9).Count));
        }

        [Fact]
        public void SystemMessagesNullTypeCountsAll()
        {
            var ms = new MessageRepository(db);
            ms.AddMessage(new Message { UserId = 1, Type = 1 });
            ms.AddMessage(new Message { UserId = 1, Type = 2 });
            ms.ChangeMessageState(new[] { 1 });
            Assert.Equal((2, 1, 0), (ms.GetMessageCount(1, null), ms.GetNewMessageCount(1, null), ms.GetNewMessageCount(1, 1)));
        }

        [Fact]
        public void MessageBoardsNullTypeCountsAll()
        {
            var mb = new MessageBoardRepository(db);
            mb.PublishMessageBoard(2, 1, "hi", MsgBoardType.Org);
            mb.PublishMessageBoard(2, 1, "", MsgBoardType.User);
            Assert.Equal((2, "hi"), (mb.GetNewMessageBoardCount(1, null), mb.GetMessageBoard(1, 0, 9, MsgBoardType.Org).Single().Content));
            mb.UpdateMessageBoardReadStatus(1, 0, 9);
            Assert.Equal((1, 1), (mb.GetNewMessageBoardCount(1, null), mb.GetNewMessageBoardCount(1, MessageType.Org)));
        }
    }
}
