/*
 * Holds one guild's entry in an honor ranking and converts it to and from a byte stream through
 * the Bean base's write and read hooks. The four values travel in a fixed order: the id as a long,
 * the guild name, the president name, then honor as an int.
 */
namespace MU.Data.Net {
    public class GuildHonorRankInfo : Bean {
        private long _guildId;
        private string _guildName;
        private string _presidentName;
        private int _honor;

        public GuildHonorRankInfo() {}

        public long guildId {
            get {
                return _guildId;
            }
            set {
                _guildId = value;
            }
        }

        public string guildName {
            get {
                return _guildName;
            }
            set {
                _guildName = value;
            }
        }

        public string presidentName {
            get {
                return _presidentName;
            }
            set {
                _presidentName = value;
            }
        }

        public int honor {
            get {
                return _honor;
            }
            set {
                _honor = value;
            }
        }

        /// <summary>
        /// The field order here must match reading() exactly, because the stream carries no field
        /// names and each value is located only by its position.
        /// </summary>
        protected override bool writing() {
            writeLong(guildId);
            writeString(guildName);
            writeString(presidentName);
            writeInt(honor);
            return true;
        }

        protected override bool reading() {
            guildId = readLong();
            guildName = readString();
            presidentName = readString();
            honor = readInt();
            return true;
        }
    }
}
