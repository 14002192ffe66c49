/*
 * Request message carrying a layer int followed by a single consumeDiamond byte, and reading()
 * restores them in the same order.
 */
using System;

namespace MU.Data.Net {
    public class ReqHorseAutoUpgradeStartMessage : Message {
        private int _layer;
        /// <summary>
        /// This is a byte rather than a bool, so any value from 0 to 255 passes through unchanged,
        /// and this class assigns no meaning to those values.
        /// </summary>
        private byte _consumeDiamond;

        public ReqHorseAutoUpgradeStartMessage() {}

        public int  layer{
            get {
                return _layer;
            }
            set {
                _layer = value;
            }
        }

        public byte consumeDiamond{
            get {
                return _consumeDiamond;
            }
            set {
                _consumeDiamond = value;
            }
        }

        /// <summary>
        /// The layer goes first and the byte second; swapping them on one side only would shift
        /// every later read.
        /// </summary>
        protected override bool writing() {
            writeInt(_layer);
            writeByte(_consumeDiamond);
            return true;
        }

        public override int getId() {
            return 126205;
        }

        public String getQueue() {
            return null;
        }

        public String getServer() {
            return null;
        }

        protected override bool reading() {
            _layer = readInt();
            _consumeDiamond = readByte();
            return true;
        }
    }
}
