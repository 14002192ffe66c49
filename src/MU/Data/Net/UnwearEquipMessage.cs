/*
 * Carries only itemId as a long under message id 106202, unlike UnwearEquipItemMessage, which adds
 * gridId and pos after it.
 */
namespace MU.Data.Net {
    public class UnwearEquipMessage : Message {
        private long _itemId;
        public UnwearEquipMessage() {
        }
        public long itemId {
            get {
                return _itemId;
            }
            set {
                _itemId = value;
            }
        }
        protected override bool writing() {
            writeLong(itemId);
            return true;
        }
        public override int getId() {
            return 106202;
        }
        public string getQueue() {
            return null;
        }
        public string getServer() {
            return null;
        }
        protected override bool reading() {
            itemId = readLong();
            return true;
        }
    }
}
