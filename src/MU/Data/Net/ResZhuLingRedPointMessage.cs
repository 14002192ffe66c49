/*
 * Carries a count-prefixed list of ints, typeRedPoints, as the whole payload of message 130118.
 */
using System.Collections.Generic;

namespace MU.Data.Net {
    public class ResZhuLingRedPointMessage : Message {
        private List<int> _typeRedPoints = new List<int>();
        public ResZhuLingRedPointMessage() {
        }
        public List<int> typeRedPoints {
            get {
                return _typeRedPoints;
            }
            set {
                _typeRedPoints = value;
            }
        }
        protected override bool writing() {
            // The count is written as a short before the items. An empty list writes only a count
            // of 0.
            writeShort(typeRedPoints.Count);
            for (int i = 0; i < typeRedPoints.Count; i++) {
                writeInt(typeRedPoints[i]);
            }
            return true;
        }
        public override int getId() {
            return 130118;
        }
        public string getQueue() {
            return null;
        }
        public string getServer() {
            return null;
        }
        protected override bool reading() {
            // Items are added to the existing list, so on a new instance a count of 2 leaves
            // exactly two entries.
            int count = readShort();
            for (int i = 0; i < count; i++) {
                typeRedPoints.Add(readInt());
            }
            return true;
        }
    }
}
