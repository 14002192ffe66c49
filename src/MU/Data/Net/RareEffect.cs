/*
 * Carries a byte type, which can hold 0 to 255, and an int star, written in that order and read
 * back in the same order. Reversing the two calls on only one side would misalign both fields.
 */
namespace MU.Data.Net {
    public class RareEffect : Bean {
        private byte _type;
        private int _star;
        public RareEffect() {
        }
        public byte type {
            get {
                return _type;
            }
            set {
                _type = value;
            }
        }
        public int star {
            get {
                return _star;
            }
            set {
                _star = value;
            }
        }
        protected override bool writing() {
            writeByte(type);
            writeInt(star);
            return true;
        }
        protected override bool reading() {
            type = readByte();
            star = readInt();
            return true;
        }
    }
}
