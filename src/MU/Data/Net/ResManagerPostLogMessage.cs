/*
 * Message whose body is one string, logfile, sent with writeString and restored with readString;
 * getId returns 900001.
 */
namespace MU.Data.Net
{
    public class ResManagerPostLogMessage : Message
    {
        /// <summary>
        /// Stays null until set, and writing hands it to writeString unchanged.
        /// </summary>
        private string _logfile;

        public ResManagerPostLogMessage() { }
        #region Getter & Setter
          
        public string logfile
        {
            get { return this._logfile; }
            set { this._logfile = value; }
        }
        #endregion
        protected override bool  writing()
        {
            writeString(logfile);
            return true;
        }
        public override int getId()
        {
            return 900001;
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
            logfile = readString();
            return true;
        }
    }
}
