/*
 * Sends an item id as a long and a byte type under the fixed message id 103892. Writing and
 * reading both keep the order long then byte.
 */
namespace MU.Data.Net {
    public class ReqAddAttributeItemToServerMessage : Message {
        private long _itemid;
        private byte _type;
        public ReqAddAttributeItemToServerMessage() {
        }
        public long itemid {
            get {
                return _itemid;
            }
            set {
                _itemid = value;
            }
        }
        public byte type {
            get {
                return _type;
            }
            set {
                _type = value;
            }
        }
        protected override bool writing() {
            writeLong(itemid);
            writeByte(type);
            return true;
        }
        /// <summary>
        /// The payload written above holds no type tag, so this constant is the only thing in the
        /// class that marks which message it is.
        /// </summary>
        public override int getId() {
            return 103892;
        }
        /// <summary>
        /// getQueue and getServer both return null. They are plain public methods, not overrides.
        /// </summary>
        public string getQueue() {
            return null;
        }
        public string getServer() {
            return null;
        }
        protected override bool reading() {
            itemid = readLong();
            type = readByte();
            return true;
        }
    }
}
