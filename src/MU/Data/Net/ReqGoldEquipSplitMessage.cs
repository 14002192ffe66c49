/*
 * Sends an equipment id as a long and an opType as an int under message id 130217, in that order
 * on both paths.
 */
namespace MU.Data.Net {
    public class ReqGoldEquipSplitMessage : Message {
        private long _equipId;
        private int _opType;
        public ReqGoldEquipSplitMessage() {
        }
        public long equipId {
            get {
                return _equipId;
            }
            set {
                _equipId = value;
            }
        }
        public int opType {
            get {
                return _opType;
            }
            set {
                _opType = value;
            }
        }
        /// <summary>
        /// opType is written as a full int rather than a byte, so any int value passes unchanged.
        /// The reading side has to use readInt to stay in step.
        /// </summary>
        protected override bool writing() {
            writeLong(equipId);
            writeInt(opType);
            return true;
        }
        public override int getId() {
            return 130217;
        }
        public string getQueue() {
            return null;
        }
        public string getServer() {
            return null;
        }
        protected override bool reading() {
            equipId = readLong();
            opType = readInt();
            return true;
        }
    }
}
