/*
 * Request message carrying one string, number, which is sent with writeString and taken back with
 * readString; getId returns 563202.
 */
namespace MU.Data.Net
{
    public class ReqGetWeixinMessage : Message
    {
        private string _number;

        public ReqGetWeixinMessage() { }
        #region Getter & Setter
          
        public string number
        {
            get { return this._number; }
            set { this._number = value; }
        }
        #endregion
        /// <summary>
        /// number starts as null until a caller sets it, and writing hands the field to writeString
        /// unchanged.
        /// </summary>
        protected override bool  writing()
        {
            writeString(number);
            return true;
        }
        public override int getId()
        {
            return 563202;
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
            number = readString();
            return true;
        }
    }
}
