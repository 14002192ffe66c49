/*
 * Request message with a byte giftnum followed by an int itemId. writing emits them in that order
 * and reading consumes them the same way, and getId returns 525224.
 */
namespace MU.Data.Net
{
    public class ReqMagicSwordPandoraMessage : Message
    {
        /// <summary>
        /// Stored as one byte, so giftnum is limited to 0 through 255.
        /// </summary>
        private byte _giftnum;

        private int _itemId;

        public ReqMagicSwordPandoraMessage() { }
        #region Getter & Setter
          
        public byte giftnum
        {
            get { return this._giftnum; }
            set { this._giftnum = value; }
        }
        
        public int itemId
        {
            get { return this._itemId; }
            set { this._itemId = value; }
        }
        #endregion
        /// <summary>
        /// The byte goes first and the int follows right after it; reordering these calls changes
        /// the layout that reading expects.
        /// </summary>
        protected override bool  writing()
        {
            writeByte(giftnum);
            writeInt(itemId);
            return true;
        }
        public override int getId()
        {
            return 525224;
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
            giftnum = readByte();
            itemId = readInt();
            return true;
        }
    }
}
