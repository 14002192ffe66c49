/*
 * Deletion request holding a player id, a user id string, a creating-server id, a gate id and an
 * operation IP string. writing() sends them as long, string, int, int, string, reading() consumes
 * the same sequence, and getId() returns 103314. The layout matches ReqDelPlayerToWorldMessage
 * field for field, which uses id 103313, so only the id separates the two on the wire.
 */
namespace MU.Data.Net
{
    /// <summary> 彻底删除玩家</summary>
    public class ReqDelPlayerToGameMessage : Message
    {
        private long _playerId;
        /// <summary>角色id</summary>
        public long playerId { get { return _playerId; } set { _playerId = value; } }

        private string _userId;
        /// <summary>用户名</summary>
        public string userId { get { return _userId; } set { _userId = value; } }

        /// <summary>
        /// createServer and gateId are adjacent ints. Swapping them on one side would still parse
        /// cleanly but would mislabel both values.
        /// </summary>
        private int _createServer;
        /// <summary>创建服务器id</summary>
        public int createServer { get { return _createServer; } set { _createServer = value; } }

        private int _gateId;
        /// <summary>会话id服务器 标识</summary>
        public int gateId { get { return _gateId; } set { _gateId = value; } }

        private string _optIp;
        /// <summary>操作IP</summary>
        public string optIp { get { return _optIp; } set { _optIp = value; } }


        public ReqDelPlayerToGameMessage()
        {
        }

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
            return 103314;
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
