/*
 * Carries three ints, bossFatigueValue, maxFatigueValue and monsterId, written and read in that
 * order. The first two share their names and types with the matching fields of BossFatigueInfo.
 */
namespace MU.Data.Net {
    public class ResBossFatigueValueMessage : Message {
        private int _bossFatigueValue;
        private int _maxFatigueValue;
        private int _monsterId;

        public ResBossFatigueValueMessage() {}

        public int bossFatigueValue {
            get { return this._bossFatigueValue; }
            set { this._bossFatigueValue = value; }
        }

        public int maxFatigueValue {
            get { return this._maxFatigueValue; }
            set { this._maxFatigueValue = value; }
        }

        public int monsterId {
            get { return this._monsterId; }
            set { this._monsterId = value; }
        }

        /// <summary>
        /// All three fields are ints, so nothing on the wire checks their order. If writing and
        /// reading disagreed, for example by swapping the first two, the reader would take the
        /// maximum as the current value without any error.
        /// </summary>
        protected override bool writing() {
            this.writeInt(this.bossFatigueValue);
            this.writeInt(this.maxFatigueValue);
            this.writeInt(this.monsterId);
            return true;
        }

        public override int getId() {
            return 144217;
        }

        public string getQueue() {
            return null;
        }

        public string getServer() {
            return null;
        }

        protected override bool reading() {
            this.bossFatigueValue = this.readInt();
            this.maxFatigueValue = this.readInt();
            this.monsterId = this.readInt();
            return true;
        }
    }
}
