/*
 * Defines a message carrying a single int rewardId, which is written and read as one int.
 */
namespace MU.Data.Net {
    public class ReqBriskRewardMessage : Message {
        private int _rewardId;

        public ReqBriskRewardMessage() {}

        public int rewardId {
            get { return this._rewardId; }
            set { this._rewardId = value; }
        }

        /// <summary>
        /// There is only one field, so order is not an issue yet; any new field must go in at the
        /// same position in both writing and reading.
        /// </summary>
        protected override bool writing() {
            this.writeInt(this.rewardId);
            return true;
        }

        public override int getId() {
            return 731002;
        }

        public string getQueue() {
            return null;
        }

        public string getServer() {
            return null;
        }

        protected override bool reading() {
            this.rewardId = this.readInt();
            return true;
        }
    }
}
