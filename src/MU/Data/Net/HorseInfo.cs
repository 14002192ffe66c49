/*
 * Stores a horse record's layer, level and current experience as three ints, serialized in that
 * order and read back field for field in the same order.
 */
namespace MU.Data.Net {
    /// <summary>
    /// ResHorseInfoMessage sends a list of these records, writing each one with writeBean.
    /// </summary>
    public class HorseInfo : Bean {
        private int _layer;
        private int _level;
        private int _curExp;

        public HorseInfo() {}

        public int layer {
            get {
                return _layer;
            }
            set {
                _layer = value;
            }
        }

        public int level {
            get {
                return _level;
            }
            set {
                _level = value;
            }
        }

        public int curExp {
            get {
                return _curExp;
            }
            set {
                _curExp = value;
            }
        }

        protected override bool writing() {
            writeInt(layer);
            writeInt(level);
            writeInt(curExp);
            return true;
        }

        protected override bool reading() {
            layer = readInt();
            level = readInt();
            curExp = readInt();
            return true;
        }
    }
}
