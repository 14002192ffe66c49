/*
 * Defines a message with an int bossId followed by a byte type, written and read in that order.
 */
namespace MU.Data.Net {
    public class ResBossAttentionMessage : Message {
        private int _bossId;
        private byte _type;

        public ResBossAttentionMessage() {}

        public int bossId {
            get { return this._bossId; }
            set { this._bossId = value; }
        }

        public byte type {
            get { return this._type; }
            set { this._type = value; }
        }

        protected override bool writing() {
            this.writeInt(this.bossId);
            this.writeByte(this.type);
            return true;
        }

        /// <summary>
        /// The layout is the same as ReqBossAttentionMessage's int-then-byte, so this id is the
        /// only difference between the two.
        /// </summary>
        public override int getId() {
            return 144213;
        }

        public string getQueue() {
            return null;
        }

        public string getServer() {
            return null;
        }

        protected override bool reading() {
            this.bossId = this.readInt();
            this.type = this.readByte();
            return true;
        }
    }
}
