/*
 * Request message carrying one int, cellId, as its whole body. writing sends it and reading
 * restores it in a single step, and getId returns the constant 104208.
 */
namespace MU.Data.Net
{
    public class ReqCellTimeQueryMessage : Message
    {
        private int _cellId;

        public ReqCellTimeQueryMessage() { }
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
            return 104208;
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
        /// There are no other fields to consume, so any field added to writing must also be read
        /// here at the same position.
        /// </summary>
        protected override bool  reading()
        {
            cellId = readInt();
            return true;
        }
    }
}
