/*
 * Message with two ints, cellId and timeRemaining, written and read in that order; getId returns
 * 104109. It carries the same cellId field that ReqCellTimeQueryMessage sends, with timeRemaining
 * added after it.
 */
namespace MU.Data.Net
{
    public class ResCellTimeMessage : Message
    {
        private int _cellId;

        private int _timeRemaining;

        public ResCellTimeMessage() { }
        #region Getter & Setter
          
        public int cellId
        {
            get { return this._cellId; }
            set { this._cellId = value; }
        }
        
        public int timeRemaining
        {
            get { return this._timeRemaining; }
            set { this._timeRemaining = value; }
        }
        #endregion
        /// <summary>
        /// cellId goes first and timeRemaining second; reading uses the same order, so swapping
        /// either side would exchange the two values.
        /// </summary>
        protected override bool  writing()
        {
            writeInt(cellId);
            writeInt(timeRemaining);
            return true;
        }
        public override int getId()
        {
            return 104109;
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
            cellId = readInt();
            timeRemaining = readInt();
            return true;
        }
    }
}
