/*
 * Request message with no fields: writing and reading add and consume nothing and just return
 * true, so the value from getId is all that sets it apart from the other messages.
 */
namespace MU.Data.Net
{
    public class ReqClearUpGoodsMessage : Message
    {
        public ReqClearUpGoodsMessage() { }
        #region Getter & Setter
        #endregion
        protected override bool  writing()
        {
            return true;
        }
        public override int getId()
        {
            return 104205;
        }
        /// <summary>
        /// 应答消息队列
        /// </summary>
        /// <returns></returns>
        public string getQueue() { return null; }
        /// <summary>
        /// 本消息应该发往的服务器类型
        /// </summary>
        /// <returns></returns>
        public string getServer() { return null; }
        protected override bool  reading()
        {
            return true;
        }
    }
}
