using System.Collections.Generic;
using RenneDor.Ezsocio.BusinessObjects;
using RenneDor.Ezsocio.DataEntities;
using MsgBoardType = RenneDor.Ezsocio.BusinessObjects.Enumeration.MsgBoardType;
using MessageType = RenneDor.Ezsocio.BusinessObjects.Enumeration.MessageType;

namespace RenneDor.Ezsocio.DataProvider
{
    /// <summary>
    /// Message boards for several owner kinds; MsgBoardType decides which board the call reads or
    /// writes.
    /// </summary>
    public interface IMessageBoardRepository
    {
        /// <summary>
        /// 获取指定类型留言的个数
        /// </summary>
        /// <param name="toId">留言ID</param>
        /// <param name="msgType">留言类型</param>
        int GetMessageBoardCount(int toId, MsgBoardType msgType);


        /// <summary>
        /// 获取未读留言的数目
        /// </summary>
        /// <param name="toId">收留言对象的Id</param>
        /// <param name="msgType">可为空,表示获取所有留言的数目</param>
        int GetNewMessageBoardCount(int toId, MessageType? msgType);


        /// <summary>
        /// 删除留言
        /// </summary>
        /// <param name="msgID">留言ID</param>
        /// <param name="msgType">留言类型</param>
        bool DeleteMessageBoard(int msgID, MsgBoardType msgType);

        /// <summary>
        /// 发布指定类型的留言
        /// </summary>
        /// <param name="fromId">留言人ID</param>
        /// <param name="toId">接收留言ID</param>
        /// <param name="content">留言内容</param>
        /// <param name="msgType">留言类型</param>
        MessageBoard PublishMessageBoard(int fromId, int toId, string content, MsgBoardType msgType);


        /// <summary>
        /// 获取某Id的指定留言
        /// </summary>
        /// <param name="id">留言人Id</param>
        /// <param name="startIndex">记录起始号</param>
        /// <param name="takeCount">取记录个数</param>
        List<MessageBoard> GetMessageBoard(int id,int startIndex, int takeCount, MsgBoardType msgType);

        /// <summary>
        /// （详细页）获取单条留言信息
        /// </summary>
        /// <param name="msgID">留言ID</param>
        /// <param name="msgType">留言类型</param>
        MessageBoard GetPointMessageBoard(int msgID, MsgBoardType msgType);

        /// <summary>
        /// 修改留言状态(单条信息)
        /// </summary>
        /// <param name="msgID">留言ID</param>
        /// <param name="msgType">留言类型</param>
        bool UpdateMessageBoardReadStatus(int msgID, MsgBoardType msgType);


        /// <summary>
        /// 修改留言状态
        /// </summary>
        /// <param name="startIndex">起始记录</param>
        /// <param name="takeCount">记录个数</param>
        void UpdateMessageBoardReadStatus(int id,int startIndex, int takeCount);
    }
}
