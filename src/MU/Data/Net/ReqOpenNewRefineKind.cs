/*
 * Sends one integer kind value in message 600203, written and read as a single int.
 */
namespace MU.Data.Net {
    public class ReqOpenNewRefineKind : Message {
        
        private int _kind;
        
        public ReqOpenNewRefineKind() {
        }
        
        public int kind {
            get {
                return this._kind;
            }
            set {
                this._kind = value;
            }
        }
        
        protected override bool writing() {
            this.writeInt(this.kind);
            return true;
        }
        
        public override int getId() {
            return 600203;
        }
        
        public string getQueue() {
            return null;
        }
        
        public string getServer() {
            return null;
        }
        
        /// <summary>
        /// This reads an int rather than a long to match writeInt in writing; the two must change
        /// together or the stream would misalign.
        /// </summary>
        protected override bool reading() {
            this.kind = this.readInt();
            return true;
        }
    }
}
