/*
 * Request message whose body is a single byte, type; writing sends it, reading restores it, and
 * getId returns 104213.
 */
namespace MU.Data.Net
{
    public class ReqOpenTimeCellMessage : Message
    {
        /// <summary>
        /// Stored as a byte, so type holds 0 through 255; the layout matches
        /// ReqAttributeDrugPanelMessage.
        /// </summary>
        private byte _type;

        public ReqOpenTimeCellMessage() { }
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
        public override int getId()
        {
            return 104213;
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
            type = readByte();
            return true;
        }
    }
}
