/*
 * Uses the same five-field layout as ReqDelPlayerToGameMessage: long playerId, string userId, int
 * createServer, int gateId, string optIp, written and read in that order. getId() returns 103313.
 */
namespace MU.Data.Net
{
    /// <summary>彻底删除玩家</summary>
    public class ReqDelPlayerToWorldMessage : Message
    {
        private long _playerId;
        /// <summary>角色Id</summary>
        public long playerId { get { return _playerId; } set { _playerId = value; } }

        private string _userId;
        /// <summary>用户名</summary>
        public string userId { get { return _userId; } set { _userId = value; } }

        private int _createServer;
        /// <summary>创建服务器id</summary>
        public int createServer { get { return _createServer; } set { _createServer = value; } }

        private int _gateId;
        /// <summary>会话id</summary>
        public int gateId { get { return _gateId; } set { _gateId = value; } }

        /// <summary>
        /// The operation IP is the last field. It is a free-form string, and this class applies no
        /// format check to it.
        /// </summary>
        private string _optIp;
        /// <summary>操作IP</summary>
        public string optIp { get { return _optIp; } set { _optIp = value; } }


        public ReqDelPlayerToWorldMessage()
        {
        }

        /// <summary>
        /// Any change to this order must also be made in reading(). The twin class shares the same
        /// layout, so the two stay aligned only while both are edited together.
        /// </summary>
        protected override bool writing()
        {
            writeLong(playerId);
            writeString(userId);
            writeInt(createServer);
            writeInt(gateId);
            writeString(optIp);
            return true;
        }

        public override int getId()
        {
            return 103313;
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
            playerId = readLong();
            userId = readString();
            createServer = readInt();
            gateId = readInt();
            optIp = readString();
            return true;
        }
    }
}
