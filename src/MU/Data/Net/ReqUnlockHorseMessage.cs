/*
 * Request message that carries only a layer int, written by writing() and read back by reading()
 * under the constant id from getId, while getQueue and getServer return null.
 */
using System;

namespace MU.Data.Net {
    public class ReqUnlockHorseMessage : Message {
        private int _layer;

        public ReqUnlockHorseMessage() {}

        public int layer {
            get {
                return _layer;
            }
            set {
                _layer = value;
            }
        }

        /// <summary>
        /// The whole payload is this single int.
        /// </summary>
        protected override bool writing() {
            writeInt(layer);
            return true;
        }

        public override int getId() {
            return 126207;
        }

        public String getQueue() {
            return null;
        }

        public String getServer() {
            return null;
        }

        protected override bool reading() {
            layer = readInt();
            return true;
        }
    }
}
