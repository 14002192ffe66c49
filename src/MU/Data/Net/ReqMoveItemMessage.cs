/*
 * Request message with three fields, a long itemId, an int toGridId and an int num. writing
 * serializes them in that order, reading reads them back in the same order, and getId returns
 * 104202.
 */
namespace MU.Data.Net
{
    public class ReqMoveItemMessage : Message
    {
        private long _itemId;

        private int _toGridId;

        private int _num;

        public ReqMoveItemMessage() { }
        #region Getter & Setter
          
        public long itemId
        {
            get { return this._itemId; }
            set { this._itemId = value; }
        }
        
        public int toGridId
        {
            get { return this._toGridId; }
            set { this._toGridId = value; }
        }
        
        public int num
        {
            get { return this._num; }
            set { this._num = value; }
        }
        #endregion
        /// <summary>
        /// Example: itemId 9, toGridId 3 and num 2 go out as long 9, int 3, int 2, and reading
        /// assigns them back in that same order.
        /// </summary>
        protected override bool  writing()
        {
            writeLong(itemId);
            writeInt(toGridId);
            writeInt(num);
            return true;
        }
        public override int getId()
        {
            return 104202;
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
        /// <summary>
        /// Any reordering made here must also be made in writing.
        /// </summary>
        protected override bool  reading()
        {
            itemId = readLong();
            toGridId = readInt();
            num = readInt();
            return true;
        }
    }
}
