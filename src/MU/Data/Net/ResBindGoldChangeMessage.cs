/*
 * Message whose body is one int, bindGold, sent with writeInt and restored with readInt; getId
 * returns 104111.
 */
namespace MU.Data.Net
{
    public class ResBindGoldChangeMessage : Message
    {
        private int _bindGold;

        public ResBindGoldChangeMessage() { }
        #region Getter & Setter
          
        public int bindGold
        {
            get { return this._bindGold; }
            set { this._bindGold = value; }
        }
        #endregion
        protected override bool  writing()
        {
            writeInt(bindGold);
            return true;
        }
        public override int getId()
        {
            return 104111;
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
        /// This is the only field, so any field added to writing must be read here at the same
        /// position.
        /// </summary>
        protected override bool  reading()
        {
            bindGold = readInt();
            return true;
        }
    }
}
