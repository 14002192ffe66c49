/*
 * Carries persionId as a long, equipModelId as an int, and two bytes, strengthLevel and pos, under
 * message id 130206, in that order.
 */
namespace MU.Data.Net {
    public class ResStrengthEffectMessage : Message {
        private long _persionId;
        private int _equipModelId;
        /// <summary>
        /// strengthLevel and pos are bytes, so each value held here is limited to 0 to 255.
        /// </summary>
        private byte _strengthLevel;
        private byte _pos;
        public ResStrengthEffectMessage() {
        }
        public long persionId {
            get {
                return _persionId;
            }
            set {
                _persionId = value;
            }
        }
        public int equipModelId {
            get {
                return _equipModelId;
            }
            set {
                _equipModelId = value;
            }
        }
        public byte strengthLevel {
            get {
                return _strengthLevel;
            }
            set {
                _strengthLevel = value;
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
        /// The order is long, int, byte, byte on both paths. Because the two trailing fields share
        /// a type, swapping them on one side would parse without error but exchange strengthLevel
        /// and pos.
        /// </summary>
        protected override bool writing() {
            writeLong(persionId);
            writeInt(equipModelId);
            writeByte(strengthLevel);
            writeByte(pos);
            return true;
        }
        public override int getId() {
            return 130206;
        }
        public string getQueue() {
            return null;
        }
        public string getServer() {
            return null;
        }
        protected override bool reading() {
            persionId = readLong();
            equipModelId = readInt();
            strengthLevel = readByte();
            pos = readByte();
            return true;
        }
    }
}
