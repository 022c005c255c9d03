/*
 * Six integer enums, each starting at 1 so that later members follow as 2, 3 and so on.
 * AuthRepository casts AuthCategory to int to compare it with the stored Category.
 */
namespace RenneDor.Ezsocio.BusinessObjects.Enumeration
{
    public enum AuthCategory
    {
        Profile = 1,
        Contact,
        Blog,
        MessageBoard
    }

    public enum CommentType
    {
        Blog = 1,
        Shared,
        News
    }

    public enum KeyType
    {
        Game = 1,
        Server
    }

    public enum LetterBoxType
    {
        Inbox = 1,
        Outbox
    }

    public enum MsgBoardType
    {
        User = 1,
        Org
    }

    public enum MessageType
    {
        User = 1,
        Org
    }
}
