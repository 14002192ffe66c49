/*
 * Carries a long playerId followed by a byte flag, written and read in that order.
 */
namespace MU.Data.Net {
    public class ResFatigueFlagMessage : Message {
        private long _playerId;
        private byte _flag;

        public ResFatigueFlagMessage() {}

        public long playerId {
            get { return this._playerId; }
            set { this._playerId = value; }
        }

        public byte flag {
            get { return this._flag; }
            set { this._flag = value; }
        }

        /// <summary>
        /// The long precedes the byte in both methods. Reading the byte first would misalign the
        /// rest of the payload.
        /// </summary>
        protected override bool writing() {
            this.writeLong(this.playerId);
            this.writeByte(this.flag);
            return true;
        }

        public override int getId() {
            return 144219;
        }

        public string getQueue() {
            return null;
        }

        public string getServer() {
            return null;
        }

        protected override bool reading() {
            this.playerId = this.readLong();
            this.flag = this.readByte();
            return true;
        }
    }
}
