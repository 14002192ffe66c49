/*
 * Carries a cross-server ip string, an int port and a connection password string, written and read
 * in that order.
 */
namespace MU.Data.Net
{
	public class ResReconnectCrossReadyMessage : Message
	{
        private string _ip;
        private int _port;
        /// <summary>
        /// Passed to writeString and taken from readString as held; this class does not transform
        /// it.
        /// </summary>
        private string _password;

        public ResReconnectCrossReadyMessage()
		{
		}
		
		/** 跨服连接IP **/
		public string ip
        {
            get { return _ip; }
            set { _ip = value; }
        }
		
		/** 跨服端口 **/
		public int port
        {
            get { return _port; }
            set { _port = value; }
        }
		
		/** 跨服通讯包连接密钥 **/
		public string password
        {
            get { return _password; }
            set { _password = value; }
        }

        protected override bool writing()
        {
            // Two strings surround an int. Both use writeString, so swapping ip and password would
            // raise no error but would exchange the two values.
            writeString(ip);
            writeInt(port);
            writeString(password);
            return true;
        }
/**with Getter**/
	    /** @inheritDoc **/
	    public override int getId()
	    {
            return 810018;
        }
        
        public string getQueue()
        {
            return null;
        }
        
        public string getServer()
        {
            return null;
        }
/**ENDWITH**/

	    protected override bool reading()
	    {
            ip = readString();
            port = readInt();
            password = readString();
            return true;
        }
        
	}
}
