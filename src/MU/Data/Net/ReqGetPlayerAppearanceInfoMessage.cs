/*
 * Request carrying the target player id and a one-byte type, written as othersid then type and
 * read back in that order. getId() returns 103211.
 */
namespace MU.Data.Net
{
    /// <summary>获取角色外观信息</summary>
    public class ReqGetPlayerAppearanceInfoMessage : Message
    {
        private long _othersid;
        /// <summary>请求的目标角色ID 如果不是请求玩家自己，则该字段为老目标玩家id，否则为自己角色id</summary>
        public long othersid { get { return _othersid; } set { _othersid = value; } }

        /// <summary>
        /// This byte selects between the two request modes named in the existing comment and
        /// follows the long id directly in the stream.
        /// </summary>
        private byte _type;
        /// <summary>类型 0 角色自己外观信息 1观察其他玩家外观信息</summary>
        public byte type { get { return _type; } set { _type = value; } }


        public ReqGetPlayerAppearanceInfoMessage()
        {
        }

        protected override bool writing()
        {
            writeLong(othersid);
            writeByte(type);
            return true;
        }

        public override int getId()
        {
            return 103211;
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
            othersid = readLong();
            type = readByte();
            return true;
        }
    }
}
