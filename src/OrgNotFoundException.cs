using System;

namespace RenneDor.Ezsocio.DataProvider
{
    /// <summary>
    /// 异常定义:玩家所属的帮派不存在
    /// </summary>
    public class OrgNotFoundException : ApplicationException
    {
        /// <summary>
        /// 构造异常对象
        /// </summary>
        /// <param name="message">异常消息</param>
        /// <param name="innerException">内部异常对象</param>
        public OrgNotFoundException(string message, Exception innerException) :base(message, innerException) {}

        /// <summary>
        /// 构造异常对象
        /// </summary>
        public OrgNotFoundException() : base() {}
    }
}
