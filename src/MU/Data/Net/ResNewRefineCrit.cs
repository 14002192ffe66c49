/*
 * Holds an equipment id plus two integers, attr and critRate, as the payload of message 600291.
 * writing emits them as long, int, int, and reading consumes them in that same sequence, so the
 * field order is part of the wire format.
 */
namespace MU.Data.Net {
    public class ResNewRefineCrit : Message {
        
        private long _equipId;
        
        private int _attr;
        
        private int _critRate;
        
        public ResNewRefineCrit() {
        }
        
        public long equipId {
            get {
                return this._equipId;
            }
            set {
                this._equipId = value;
            }
        }
        
        public int attr {
            get {
                return this._attr;
            }
            set {
                this._attr = value;
            }
        }
        
        public int critRate {
            get {
                return this._critRate;
            }
            set {
                this._critRate = value;
            }
        }
        
        /// <summary>
        /// The long goes first; any reordering here needs the identical change in reading, or attr
        /// and critRate would be filled from the wrong bytes.
        /// </summary>
        protected override bool writing() {
            this.writeLong(this.equipId);
            this.writeInt(this.attr);
            this.writeInt(this.critRate);
            return true;
        }
        
        public override int getId() {
            return 600291;
        }
        
        public string getQueue() {
            return null;
        }
        
        public string getServer() {
            return null;
        }
        
        protected override bool reading() {
            this.equipId = this.readLong();
            this.attr = this.readInt();
            this.critRate = this.readInt();
            return true;
        }
    }
}
