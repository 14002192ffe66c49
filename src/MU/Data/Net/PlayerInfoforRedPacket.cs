/*
 * Serializes five fields in a fixed order: a long playerId, a name string, an int job, an int
 * money and a byte isBest. It is used as an element of RedpacketInfo's openedPlayerList, and
 * writing and reading walk the fields in the same sequence.
 */
namespace MU.Data.Net
{
    public class PlayerInfoforRedPacket : Bean
    {
        private long _playerId;
        private string _name;
        private int _job;
        private int _money;
        /// <summary>
        /// Kept as a raw byte rather than a bool; writing and reading pass its value through
        /// unchanged.
        /// </summary>
        private byte _isBest;
        public PlayerInfoforRedPacket()
        {
        }

        public long playerId
        {
            get
            {
                return _playerId;
            }
            set
            {
                _playerId = value;
            }
        }

        public string name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }

        public int job
        {
            get
            {
                return _job;
            }
            set
            {
                _job = value;
            }
        }

        public int money
        {
            get
            {
                return _money;
            }
            set
            {
                _money = value;
            }
        }

        public byte isBest
        {
            get
            {
                return _isBest;
            }
            set
            {
                _isBest = value;
            }
        }

        protected override bool writing()
        {
            writeLong(playerId);
            // The name is the only variable-length field here, so the fields after it are located
            // by how writeString encodes it. reading must call readString at the same point.
            writeString(name);
            writeInt(job);
            writeInt(money);
            writeByte(isBest);
            return true;
        }

        protected override bool reading()
        {
            playerId = readLong();
            name = readString();
            job = readInt();
            money = readInt();
            isBest = readByte();
            return true;
        }
    }
}
