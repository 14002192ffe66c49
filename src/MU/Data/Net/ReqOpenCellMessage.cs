/*
 * Request message holding one int, cellId, as its entire body; writing sends it, reading restores
 * it, and getId returns the constant 104207.
 */
namespace MU.Data.Net
{
    public class ReqOpenCellMessage : Message
    {
        private int _cellId;

        public ReqOpenCellMessage() { }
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
            return 104207;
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
        /// This is the only field, so a field added to writing must be read here at the matching
        /// position.
        /// </summary>
        protected override bool  reading()
        {
            cellId = readInt();
            return true;
        }
    }
}
