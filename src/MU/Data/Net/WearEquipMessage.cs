/*
 * Sends an itemId long followed by a pos byte under message id 106201.
 */
namespace MU.Data.Net {
    public class WearEquipMessage : Message {
        private long _itemId;
        private byte _pos;
        public WearEquipMessage() {
        }
        public long itemId {
            get {
                return _itemId;
            }
            set {
                _itemId = value;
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
        /// Unlike WearEquipItemMessage, which sends a full EquipInfo bean and an int position, this
        /// message sends only the item's long id and a byte pos.
        /// </summary>
        protected override bool writing() {
            writeLong(itemId);
            writeByte(pos);
            return true;
        }
        public override int getId() {
            return 106201;
        }
        public string getQueue() {
            return null;
        }
        public string getServer() {
            return null;
        }
        protected override bool reading() {
            itemId = readLong();
            pos = readByte();
            return true;
        }
    }
}
