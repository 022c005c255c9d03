/*
 * Exercises the repositories for friendships, friend groups, approval requests, letters, system
 * messages and message boards against the database from DatabaseTest. Each test writes a few rows
 * through one repository, changes their state through the same repository, and then checks counts,
 * filters and lists, often in one tuple assertion so that every value shows on a mismatch. Rows
 * are addressed by literal ids such as 1 and 2, so the tests depend on ids being handed out from 1
 * in insertion order.
 */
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
            var g = new FriendGroupRepository(db);
            // The group is inserted inline, so it gets id 1, which the update, read and delete
            // below address by that literal.
            f.Insert(new Friendship { UserId = a, FriendId = b, GroupId = g.Insert(new FriendGroup()).Id });
            g.Update(new FriendGroup { Id = 1, Name = "n" });
            Assert.Equal("n", g.GetSingle(1).Name);
            // Through confirms the friendship and stores the note "hi", which the keyword query
            // "b@" reads back below.
            f.Through(a, b, "hi");
            // The friendship to c is only added, not passed through Through, so GetFriends counts
            // it but GetConfirmedFriends is expected to return b alone.
            f.AddFriendship(new Friendship { UserId = a, FriendId = AddUser("c").Id });
            f.UpdateGroupSetting(a, b, 5);
            // A null keyword and an empty keyword both return both friends, and IsFriend is
            // expected to hold with the two ids given in reverse order.
            Assert.Equal((true, 2, 2, "hi", 5), (f.IsFriend(b, a), f.GetFriends(a, null).Count, f.GetFriends(a, "").Count, f.GetFriends(a, "b@").Single().Note, f.GetConfirmedFriends(a).Single().GroupId));
            Assert.Equal((2, 1, "c"), (f.GetFriendsCount(a), f.GetFriendsCountByFriendName(a, "c"), f.GetFriendsByFriendNameAndUserId(a, "c", 0, 5).Single().Friend.TrueName));
            // With two friends, the paged overload with 1 and 5 returns only c, which fits the
            // middle argument skipping one row: [b, c] skip 1 take 5 gives [c].
            Assert.Equal((true, 2, "c"), (f.Exist(a, b), f.GetFriends(a).Count, f.GetFriends(a, 1, 5).Single().Friend.TrueName));
            f.Delete(a, b);
            g.Delete(1);
            Assert.False(f.Exist(a, b) || g.GetSingle(1) != null);
        }

        [Fact]
        public void RequestsAndNotices()
        {
            var ap = new ApproveRepository(db);
            // The two requests get ids 1 and 2; their Type values are what FriendMessages and
            // GetJoinMessage split on, one row each.
            ap.Insert(new Approve { ToUserId = 2, Type = 1 });
            ap.Insert(new Approve { ToUserId = 2, Type = 2 });
            // Both rows go to user 2, so clearing the new flag here brings NewMessageCount down to
            // 0.
            ap.UpdateIsNew(2);
            Assert.Equal((0, 1, 1, 2), (ap.NewMessageCount(2), ap.FriendMessages(2, 0, 9).Count, ap.GetJoinMessage(2, 0, 9).Count, ap.GetApprovesByToId(2, 1, 2).Single().Id));
            // Afterwards exactly one row counts as new again, so the first argument picks out
            // approval 2 rather than the shared recipient 2.
            ap.ChangeStatus(2, true);
            ap.UpdateOperate(2, 3);
            Assert.Equal((true, 3, 1, 2, 2, 2), (ap.GetMessagesByType(2, 2).Single().IsNew, ap.GetToMessage(2).Operate, ap.GetNewApproveCountByToId(2), ap.GetApproveCountByToId(2), ap.MessagesCount(2), ap.GetMessagesInfo(2).Type));
            ap.Delete(1);
            // Only the Type 1 row was deleted, so the same user pair reports false for type 1 and
            // true for type 2.
            Assert.Equal((false, true), (ap.Exist(0, 2, 1), ap.Exist(0, 2, 2)));
        }

        [Fact]
        public void LettersInboxAgainstOutbox()
        {
            var l = new LetterRepository(db);
            // Ids become 1 and 2 for the two letters to user 2 and 3 for the letter from user 2,
            // which is the only one in user 2's outbox.
            l.SendLetter(new[] { new Letter { ToUserId = 2 }, new Letter { ToUserId = 2 }, new Letter { FromUserId = 2 } }.ToList());
            // Changing letter 1 to state 1 leaves one of the two inbox letters counted as new.
            l.ChangeLetterState(new[] { 1 }, 1);
            Assert.Equal((1, 2, 1), (l.GetNewLetterCount(2), l.GetTotalLetterCount(2, LetterBoxType.Inbox), l.GetLetter(2, LetterBoxType.Outbox, 0, 9).Count));
            l.DeleteLetter(new[] { 1, 2 });
            Assert.Empty(l.GetLetter(2, LetterBoxType.Inbox));
        }

        [Fact]
        public void SystemMessagesNullTypeCountsAll()
        {
            var ms = new MessageRepository(db);
            ms.AddMessage(new Message { UserId = 1, Type = 1 });
            ms.AddMessage(new Message { UserId = 1, Type = 2 });
            // Only message 1 (Type 1) is marked, so counting with a null type sees 2 in total and
            // 1 new, while type 1 alone has 0 new.
            ms.ChangeMessageState(new[] { 1 });
            Assert.Equal((2, 1, 0), (ms.GetMessageCount(1, null), ms.GetNewMessageCount(1, null), ms.GetNewMessageCount(1, 1)));
            Assert.True(ms.DeleteMessage(new[] { ms.GetMessage(1, 2, 0, 9).Single().Id }));
        }

        [Fact]
        public void MessageBoardsNullTypeCountsAll()
        {
            var mb = new MessageBoardRepository(db);
            // The counts below are read for id 1, the second argument here, with id 2 in the first
            // position.
            mb.PublishMessageBoard(2, 1, "hi", MsgBoardType.Org);
            mb.PublishMessageBoard(2, 1, "", MsgBoardType.User);
            Assert.Equal((2, "hi"), (mb.GetNewMessageBoardCount(1, null), mb.GetMessageBoard(1, 0, 9, MsgBoardType.Org).Single().Content));
            // After this paged update only the Org entry is still counted as new, both without a
            // type filter and with MessageType.Org.
            mb.UpdateMessageBoardReadStatus(1, 0, 9);
            Assert.Equal((1, 1), (mb.GetNewMessageBoardCount(1, null), mb.GetNewMessageBoardCount(1, MessageType.Org)));
            Assert.True(mb.UpdateMessageBoardReadStatus(1, MsgBoardType.Org) && mb.GetPointMessageBoard(1, MsgBoardType.Org).IsRead);
            // Deleting is expected to report false here, and the count below shows the Org entry
            // is still present.
            Assert.False(mb.DeleteMessageBoard(1, MsgBoardType.User));
            Assert.Equal(1, mb.GetMessageBoardCount(1, MsgBoardType.Org));
        }
    }
}
