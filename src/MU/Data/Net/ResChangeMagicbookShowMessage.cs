/*
 * Pairs a long playerId with an int type under id 600042. writing() sends playerId then type, and
 * reading() takes them back in that order.
 */
namespace MU.Data.Net
{
    public class ResChangeMagicbookShowMessage : Message
    {
        private long _playerId;
        private int _type;
        public ResChangeMagicbookShowMessage() { }
        public long playerId
        {
            get
            {
                return (_playerId);
            }
            set
            {
                _playerId = value;
            }
        }
        public int type
        {
            get
            {
                return (_type);
            }
            set
            {
                _type = value;
            }
        }
        public override int getId()
        {
            return 600042;
        }
        public string getQueue()
        {
            return null;
        }
        public string getServer()
        {
            return null;
        }
        /// <summary>
        /// The long comes first on the wire. Reordering these two reads would split the data at the
        /// wrong place and give both properties wrong values.
        /// </summary>
        protected override bool reading()
        {
            playerId = readLong();
            type = readInt();
            return true;
        }
        protected override bool writing()
        {
            writeLong(playerId);
            writeInt(type);
            return true;
        }
    }
}
