/*
 * Request message holding one int, cellId; writing sends it, reading restores it, and getId
 * returns the constant 104210.
 */
namespace MU.Data.Net
{
    public class ReqDestroyMessage : Message
    {
        private int _cellId;

        public ReqDestroyMessage() { }
        #region Getter & Setter
          
        public int cellId
        {
            get { return this._cellId; }
            set { this._cellId = value; }
        }
        #endregion
        protected override bool  writing()
        {
            writeInt(cellId);
            return true;
        }
        public override int getId()
        {
            return 104210;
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
        /// The single-int layout is shared with ReqDiscardMessage, ReqOpenCellMessage and
        /// ReqCellTimeQueryMessage; only the getId value differs between them.
        /// </summary>
        protected override bool  reading()
        {
            cellId = readInt();
            return true;
        }
    }
}
