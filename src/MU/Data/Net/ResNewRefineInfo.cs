/*
 * Packs an int, usedFreeTime, and a string, refineOpen, into message 600292, serializing the int
 * first and the string second and reading them back in that order.
 */
namespace MU.Data.Net {
    public class ResNewRefineInfo : Message {
        
        private int _usedFreeTime;
        
        private string _refineOpen;
        
        public ResNewRefineInfo() {
        }
        
        public int usedFreeTime {
            get {
                return this._usedFreeTime;
            }
            set {
                this._usedFreeTime = value;
            }
        }
        
        public string refineOpen {
            get {
                return this._refineOpen;
            }
            set {
                this._refineOpen = value;
            }
        }
        
        /// <summary>
        /// refineOpen is passed to writeString without any check here, so whatever it holds,
        /// including null, goes straight to the stream.
        /// </summary>
        protected override bool writing() {
            this.writeInt(this.usedFreeTime);
            this.writeString(this.refineOpen);
            return true;
        }
        
        public override int getId() {
            return 600292;
        }
        
        public string getQueue() {
            return null;
        }
        
        public string getServer() {
            return null;
        }
        
        /// <summary>
        /// The int must be consumed before the string because writing put it first.
        /// </summary>
        protected override bool reading() {
            this.usedFreeTime = this.readInt();
            this.refineOpen = this.readString();
            return true;
        }
    }
}
