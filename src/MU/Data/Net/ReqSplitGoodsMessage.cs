/*
 * Request message with a long itemId and a count num. writing sends itemId first and then num,
 * reading takes them back in that order, and getId returns 104206.
 */
namespace MU.Data.Net
{
    public class ReqSplitGoodsMessage : Message
    {
        private long _itemId;

        private int _num;

        public ReqSplitGoodsMessage() { }
        #region Getter & Setter
          
        public long itemId
        {
            get { return this._itemId; }
            set { this._itemId = value; }
        }
        
        public int num
        {
            get { return this._num; }
            set { this._num = value; }
        }
        #endregion
        /// <summary>
        /// num is an int property, but it goes out through writeShort and reading takes it back
        /// with readShort, so both sides use the short width for it.
        /// </summary>
        protected override bool  writing()
        {
            writeLong(itemId);
            writeShort(num);
            return true;
        }
        public override int getId()
        {
            return 104206;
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
            num = readShort();
            return true;
        }
    }
}
