/*
 * Holds two ints, id and missionId, written and read in that order. ZhuLingTypeInfo serializes a
 * count-prefixed list of these beans, so each entry in that list comes from this pair.
 */
namespace MU.Data.Net {
    public class SpZhuLingOpen : Bean {
        private int _id;
        private int _missionId;
        public SpZhuLingOpen() {
        }
        public int id {
            get {
                return _id;
            }
            set {
                _id = value;
            }
        }
        public int missionId {
            get {
                return _missionId;
            }
            set {
                _missionId = value;
            }
        }
        protected override bool writing() {
            writeInt(id);
            writeInt(missionId);
            return true;
        }
        protected override bool reading() {
            id = readInt();
            missionId = readInt();
            return true;
        }
    }
}
