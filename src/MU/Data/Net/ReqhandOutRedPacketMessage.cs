/*
 * Message carrying a long id and an int partNum, which writing and reading handle in that order.
 * getId returns its fixed type identifier.
 */
namespace MU.Data.Net
{
    public class ReqhandOutRedPacketMessage : Message
    {
        /// <summary>
        /// Long width, matching RedpacketInfo.id.
        /// </summary>
        private long _id;
        private int _partNum;
        public ReqhandOutRedPacketMessage()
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

        public int partNum
        {
            get
            {
                return _partNum;
            }
            set
            {
                _partNum = value;
            }
        }

        /// <summary>
        /// The long goes first and the int second, and reading uses readLong then readInt. Swapping
        /// either side would misread both values.
        /// </summary>
        protected override bool writing()
        {
            writeLong(id);
            writeInt(partNum);
            return true;
        }
        public override int getId()
        {
            return 730135;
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
            partNum = readInt();
            return true;
        }

    }
}
