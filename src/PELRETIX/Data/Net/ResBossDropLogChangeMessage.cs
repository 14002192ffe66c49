/*
 * Carries two int indices, delIdx and newIdx, plus one BossDropLog bean. They are written as int,
 * int, bean and read back in that order.
 */
namespace MU.Data.Net {
    public class ResBossDropLogChangeMessage : Message {
        private int _delIdx;
        private int _newIdx;
        private BossDropLog _log;

        public ResBossDropLogChangeMessage() {}

        public int delIdx {
            get { return this._delIdx; }
            set { this._delIdx = value; }
        }

        public int newIdx {
            get { return this._newIdx; }
            set { this._newIdx = value; }
        }

        public BossDropLog log {
            get { return this._log; }
            set { this._log = value; }
        }

        /// <summary>
        /// delIdx and newIdx are both ints, so writing them in the other order would raise no
        /// error. It would silently exchange the two values on the reading side; keep this order
        /// matched with reading.
        /// </summary>
        protected override bool writing() {
            this.writeInt(this.delIdx);
            this.writeInt(this.newIdx);
            this.writeBean(this.log);
            return true;
        }

        public override int getId() {
            return 144203;
        }

        public string getQueue() {
            return null;
        }

        public string getServer() {
            return null;
        }

        protected override bool reading() {
            this.delIdx = this.readInt();
            this.newIdx = this.readInt();
            this.log = this.readBean<BossDropLog>();
            return true;
        }
    }
}
