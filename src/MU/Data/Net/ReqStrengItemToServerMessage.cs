/*
 * Sends an item id as a long and a num as an int under message id 130201, in that order.
 */
namespace MU.Data.Net {
    public class ReqStrengItemToServerMessage : Message {
        private long _itemid;
        /// <summary>
        /// num is a signed int. This class writes whatever value is set, including zero or negative
        /// values, without any check.
        /// </summary>
        private int _num;
        public ReqStrengItemToServerMessage() {
        }
        public long itemid {
            get {
                return _itemid;
            }
            set {
                _itemid = value;
            }
        }
        public int num {
            get {
                return _num;
            }
            set {
                _num = value;
            }
        }
        protected override bool writing() {
            writeLong(itemid);
            writeInt(num);
            return true;
        }
        public override int getId() {
            return 130201;
        }
        public string getQueue() {
            return null;
        }
        public string getServer() {
            return null;
        }
        protected override bool reading() {
            itemid = readLong();
            num = readInt();
            return true;
        }
    }
}
