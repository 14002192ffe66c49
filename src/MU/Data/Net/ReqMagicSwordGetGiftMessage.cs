/*
 * Request with one byte field, type, written and read as a single byte. getId() returns 525210.
 */
namespace MU.Data.Net
{
    /// <summary>魔剑积累石领取</summary>
    public class ReqMagicSwordGetGiftMessage : Message
    {
        /// <summary>
        /// This class sends whatever byte is set and does not check it against the two listed
        /// codes.
        /// </summary>
        private byte _type;
        /// <summary>领取类型 1.普通领取 2.双倍领取</summary>
        public byte type { get { return _type; } set { _type = value; } }


        public ReqMagicSwordGetGiftMessage()
        {
        }

        protected override bool writing()
        {
            writeByte(type);
            return true;
        }

        public override int getId()
        {
            return 525210;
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
            type = readByte();
            return true;
        }
    }
}
