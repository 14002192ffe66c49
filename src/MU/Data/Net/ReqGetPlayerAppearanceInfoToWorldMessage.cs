/*
 * Appearance request that adds the requesting playerId ahead of othersId and type. writing() sends
 * long, long, byte, reading() matches it, and getId() returns 103312.
 */
namespace MU.Data.Net
{
    /// <summary>获取角色外观信息</summary>
    public class ReqGetPlayerAppearanceInfoToWorldMessage : Message
    {
        private long _playerId;
        /// <summary>角色Id</summary>
        public long playerId { get { return _playerId; } set { _playerId = value; } }

        private long _othersId;
        /// <summary>玩家Id</summary>
        public long othersId { get { return _othersId; } set { _othersId = value; } }

        private byte _type;
        /// <summary>类型 0 角色自己外观信息 1观察其他玩家外观信息</summary>
        public byte type { get { return _type; } set { _type = value; } }


        public ReqGetPlayerAppearanceInfoToWorldMessage()
        {
        }

        /// <summary>
        /// playerId and othersId are both longs, so exchanging them on one side would parse cleanly
        /// but swap the requester and the target. Keep their order fixed in both methods.
        /// </summary>
        protected override bool writing()
        {
            writeLong(playerId);
            writeLong(othersId);
            writeByte(type);
            return true;
        }

        public override int getId()
        {
            return 103312;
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
            othersId = readLong();
            type = readByte();
            return true;
        }
    }
}
