/*
 * Request message with an empty body: writing and reading do nothing beyond returning true, so the
 * message amounts to its getId value 600203 alone.
 */
namespace MU.Data.Net
{
    public class ReqSpiritMessage : Message
    {
        public ReqSpiritMessage() { }
        #region Getter & Setter
        #endregion
        protected override bool  writing()
        {
            return true;
        }
        public override int getId()
        {
            return 600203;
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
