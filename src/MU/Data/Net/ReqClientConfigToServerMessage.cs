/*
 * Request carrying a single int value, written by writing() and read by reading(). getId() returns
 * 504301, right next to ReqChangeGuiderToGameMessage's 504300.
 */
namespace MU.Data.Net
{
    /// <summary>客户端配置存服务器</summary>
    public class ReqClientConfigToServerMessage : Message
    {
        /// <summary>
        /// Sent as a full int even though the existing comment names only two values.
        /// </summary>
        private int _value;
        /// <summary>数值:当前0-关闭引导 1-开启引导</summary>
        public int value { get { return _value; } set { _value = value; } }


        public ReqClientConfigToServerMessage()
        {
        }

        protected override bool writing()
        {
            writeInt(value);
            return true;
        }

        public override int getId()
        {
            return 504301;
        }

        public string getQueue()
        {
			return null;
        }

        public string getServer()
        {
			return null;
        }

        protected override bool reading()
        {
            value = readInt();
            return true;
        }
    }
}
