/*
 * Holds one player's entry in an honor ranking, serialized as the id (long), name (string), job
 * (int) and honor (int) in that fixed order. ResHonorRankList carries a list of these after its
 * guild entries.
 */
namespace MU.Data.Net {
    public class PlayerHonorRankInfo : Bean {
        private long _playerId;
        private string _name;
        /// <summary>
        /// job is kept as a raw int, and this class gives no meaning to its values.
        /// </summary>
        private int _job;
        private int _honor;

        public PlayerHonorRankInfo() {}

        public long playerId {
            get {
                return _playerId;
            }
            set {
                _playerId = value;
            }
        }

        public string name {
            get {
                return _name;
            }
            set {
                _name = value;
            }
        }

        public int job {
            get {
                return _job;
            }
            set {
                _job = value;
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

        protected override bool writing() {
            writeLong(playerId);
            writeString(name);
            writeInt(job);
            writeInt(honor);
            return true;
        }

        /// <summary>
        /// Reads must follow the write order exactly, or name and job would be taken from the wrong
        /// bytes.
        /// </summary>
        protected override bool reading() {
            playerId = readLong();
            name = readString();
            job = readInt();
            honor = readInt();
            return true;
        }
    }
}
