/*
 * Serializes a single equip_id as a long, in the same position for both writing and reading, so
 * the two methods stay aligned on the stream.
 */
namespace MU.Data.Net {
    public class ComposeAddInfo : Bean {
        private long _equip_id;
        public ComposeAddInfo() {
        }
        public long equip_id {
            get {
                return _equip_id;
            }
            set {
                _equip_id = value;
            }
        }
        protected override bool writing() {
            writeLong(equip_id);
            return true;
        }
        protected override bool reading() {
            equip_id = readLong();
            return true;
        }
    }
}
