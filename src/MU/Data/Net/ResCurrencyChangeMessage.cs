/*
 * Message with a byte type followed by an int num, written and read in that order; getId returns
 * 104115.
 */
namespace MU.Data.Net
{
    public class ResCurrencyChangeMessage : Message
    {
        /// <summary>
        /// Stored as a byte, so type ranges from 0 to 255.
        /// </summary>
        private byte _type;

        private int _num;

        public ResCurrencyChangeMessage() { }
        #region Getter & Setter
          
        public byte type
        {
            get { return this._type; }
            set { this._type = value; }
        }
        
        public int num
        {
            get { return this._num; }
            set { this._num = value; }
        }
        #endregion
        protected override bool  writing()
        {
            writeByte(type);
            writeInt(num);
            return true;
        }
        public override int getId()
        {
            return 104115;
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
        /// The byte is read first, mirroring writing; the int num follows right after it.
        /// </summary>
        protected override bool  reading()
        {
            type = readByte();
            num = readInt();
            return true;
        }
    }
}
