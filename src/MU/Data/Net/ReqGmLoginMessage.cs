/*
 * Holds a server id and three strings and serializes them as one int followed by username,
 * password and platform, in that order. reading mirrors writing field for field. getId reports a
 * fixed int for this class, and getQueue and getServer return null.
 */
namespace MU.Data.Net
{
    ///<summary>
    ///登录服登录请求
    ///
    ///@version generate
    ///</summary>
    public class ReqGmLoginMessage : Message
    {
        ///<summary>
        ///服务器ID
        ///</summary>
        private int _serverId;
        ///<summary>
        ///用户名
        ///</summary>
        private string _username;
        ///<summary>
        ///密码
        ///</summary>
        private string _password;
        ///<summary>
        ///平台
        ///</summary>
        private string _platform;

        public ReqGmLoginMessage()
        {
        }

        public int serverId
        {
            get
            {
                return this._serverId;
            }
            set
            {
                this._serverId = value;
            }
        }

        public string username
        {
            get
            {
                return this._username;
            }
            set
            {
                this._username = value;
            }
        }

        public string password
        {
            get
            {
                return this._password;
            }
            set
            {
                this._password = value;
            }
        }

        public string platform
        {
            get
            {
                return this._platform;
            }
            set
            {
                this._platform = value;
            }
        }

        /// <summary>
        /// The three strings share one encoding. If any two were swapped in only one of writing or
        /// reading, the payload would still decode, but the values would land in the wrong
        /// properties.
        /// </summary>
        protected override bool writing()
        {

            writeInt(serverId);
            writeString(username);
            writeString(password);
            writeString(platform);

            return true;
        }

        public override int getId()
        {
            return 100200;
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

            // serverId is the only fixed-width field and sits at the front, so it is read before
            // any string.
            serverId = readInt();
            username = readString();
            password = readString();
            platform = readString();

            return true;
        }
    }
}
