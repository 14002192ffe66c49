/*
 * Uses the same layout as HorseInfo without the experience value: just layer then level as two
 * ints, written and read in that order. A stream holding one of these therefore cannot be read as
 * a HorseInfo, which expects a third int.
 */
namespace MU.Data.Net {
    public class OthersHorseInfo : Bean {
        private int _layer;
        private int _level;

        public OthersHorseInfo() {}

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

        protected override bool writing() {
            writeInt(layer);
            writeInt(level);
            return true;
        }

        protected override bool reading() {
            layer = readInt();
            level = readInt();
            return true;
        }
    }
}
