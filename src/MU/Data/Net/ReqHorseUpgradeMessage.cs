/*
 * Request message holding a layer and a num, both ints, serialized through the property accessors
 * in layer-then-num order, with a constant id from getId.
 */
using System;

namespace MU.Data.Net {
    public class ReqHorseUpgradeMessage : Message {
        private int _layer;
        /// <summary>
        /// num is passed through as given with no range check here, so zero or negative values
        /// reach the stream unchanged.
        /// </summary>
        private int _num;

        public ReqHorseUpgradeMessage() {}

        public int layer {
            get {
                return _layer;
            }
            set {
                _layer = value;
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
            writeInt(layer);
            writeInt(num);
            return true;
        }

        public override int getId() {
            return 126204;
        }

        public String getQueue() {
            return null;
        }

        public String getServer() {
            return null;
        }

        protected override bool reading() {
            layer = readInt();
            num = readInt();
            return true;
        }
    }
}
