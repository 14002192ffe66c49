/*
 * Carries two ints, turnLevel and freeCount, followed by a string refineOpen, under message id
 * 130111, written and read in that order.
 */
namespace MU.Data.Net {
    public class ResNRefineLoadDefineMessage : Message {
        private int _turnLevel;
        private int _freeCount;
        /// <summary>
        /// refineOpen is kept as the raw string taken from the stream. This class neither parses
        /// nor checks its contents.
        /// </summary>
        private string _refineOpen;
        public ResNRefineLoadDefineMessage() {
        }
        public int turnLevel {
            get {
                return _turnLevel;
            }
            set {
                _turnLevel = value;
            }
        }
        public int freeCount {
            get {
                return _freeCount;
            }
            set {
                _freeCount = value;
            }
        }
        public string refineOpen {
            get {
                return _refineOpen;
            }
            set {
                _refineOpen = value;
            }
        }
        /// <summary>
        /// The string comes last, so both ints sit at fixed positions before reading reaches the
        /// string.
        /// </summary>
        protected override bool writing() {
            writeInt(turnLevel);
            writeInt(freeCount);
            writeString(refineOpen);
            return true;
        }
        public override int getId() {
            return 130111;
        }
        public string getQueue() {
            return null;
        }
        public string getServer() {
            return null;
        }
        protected override bool reading() {
            turnLevel = readInt();
            freeCount = readInt();
            refineOpen = readString();
            return true;
        }
    }
}
