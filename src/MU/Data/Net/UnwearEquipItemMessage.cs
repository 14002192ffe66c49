/*
 * Sends an item id long, a gridId int and a pos byte under message id 106102, in that order on
 * both paths.
 */
namespace MU.Data.Net {
    public class UnwearEquipItemMessage : Message {
        private long _itemId;
        private int _gridId;
        /// <summary>
        /// pos is a byte, so it holds 0 to 255, while gridId is a full int.
        /// </summary>
        private byte _pos;
        public UnwearEquipItemMessage() {
        }
        public long itemId {
            get {
                return _itemId;
            }
            set {
                _itemId = value;
            }
        }
        public int gridId {
            get {
                return _gridId;
            }
            set {
                _gridId = value;
            }
        }
        public byte pos {
            get {
                return _pos;
            }
            set {
                _pos = value;
            }
        }
        /// <summary>
        /// Each field here has a different type, so reordering the calls on only one side would
        /// misread every later field rather than simply swapping two values.
        /// </summary>
        protected override bool writing() {
            writeLong(itemId);
            writeInt(gridId);
            writeByte(pos);
            return true;
        }
        public override int getId() {
            return 106102;
        }
        public string getQueue() {
            return null;
        }
        public string getServer() {
            return null;
        }
        protected override bool reading() {
            itemId = readLong();
            gridId = readInt();
            pos = readByte();
            return true;
        }
    }
}
