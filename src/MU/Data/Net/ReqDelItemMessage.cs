/*
 * Request message whose only body field is a long itemId, written by writing and read back by
 * reading; getId returns 104204.
 */
namespace MU.Data.Net
{
    public class ReqDelItemMessage : Message
    {
        private long _itemId;

        public ReqDelItemMessage() { }
        #region Getter & Setter
          
        public long itemId
        {
            get { return this._itemId; }
            set { this._itemId = value; }
        }
        #endregion
        /// <summary>
        /// The id is a long, so it goes through writeLong here and readLong below; using the int
        /// pair on one side only would misalign the data.
        /// </summary>
        protected override bool  writing()
        {
            writeLong(itemId);
            return true;
        }
        public override int getId()
        {
            return 104204;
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
            itemId = readLong();
            return true;
        }
    }
}
