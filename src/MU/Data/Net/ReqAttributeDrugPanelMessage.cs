/*
 * Request message whose body is a single byte, type; writing sends it, reading restores it, and
 * getId returns one fixed number for the class.
 */
namespace MU.Data.Net
{
    public class ReqAttributeDrugPanelMessage : Message
    {
        private byte _type;

        public ReqAttributeDrugPanelMessage() { }
        #region Getter & Setter
          
        public byte type
        {
            get { return this._type; }
            set { this._type = value; }
        }
        #endregion
        protected override bool  writing()
        {
            writeByte(type);
            return true;
        }
        /// <summary>
        /// Constant for the class; no other message class among these returns 104119.
        /// </summary>
        public override int getId()
        {
            return 104119;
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
        /// type is one unsigned byte, so its values run from 0 to 255.
        /// </summary>
        protected override bool  reading()
        {
            type = readByte();
            return true;
        }
    }
}
