/*
 * Defines a message with an int bossId and a byte type, written and read in that order.
 */
namespace MU.Data.Net {
    public class ReqBossAttentionMessage : Message {
        private int _bossId;
        private byte _type;

        public ReqBossAttentionMessage() {}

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
        /// The field layout is the same as ResBossAttentionMessage's, so this id is the only thing
        /// that tells the two apart.
        /// </summary>
        public override int getId() {
            return 144206;
        }

        /// <summary>
        /// Returns null, and getServer below does the same, so no queue or server name is supplied.
        /// </summary>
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
