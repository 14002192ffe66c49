/*
 * Request message with a long itemId and an int num, written and read in that order; getId returns
 * 104203.
 */
namespace MU.Data.Net
{
    public class ReqUseItemMessage : Message
    {
        private long _itemId;

        private int _num;

        public ReqUseItemMessage() { }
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
        /// ReqSplitGoodsMessage sends the same two fields but puts num in short width; here num
        /// goes out as a full int through writeInt.
        /// </summary>
        protected override bool  writing()
        {
            writeLong(itemId);
            writeInt(num);
            return true;
        }
        public override int getId()
        {
            return 104203;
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
            num = readInt();
            return true;
        }
    }
}
