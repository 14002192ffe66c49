/*
 * Message holding a single long id, written with writeLong and read with readLong, plus the fixed
 * identifier from getId.
 */
namespace MU.Data.Net
{
    public class ReqOpenRedPacketMessage : Message
    {
        /// <summary>
        /// A long, the same width as RedpacketInfo.id, and sent with writeLong rather than
        /// writeInt.
        /// </summary>
        private long _id;
        public ReqOpenRedPacketMessage()
        {
        }

        public long id
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
            }
        }

        protected override bool writing()
        {
            writeLong(id);
            return true;
        }
        public override int getId()
        {
            return 730136;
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
            id = readLong();
            return true;
        }

    }
}
