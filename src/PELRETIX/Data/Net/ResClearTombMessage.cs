/*
 * Defines a message carrying one int, modelId, written and read as a single int.
 */
namespace MU.Data.Net {
    public class ResClearTombMessage : Message {
        private int _modelId;

        public ResClearTombMessage() {}

        public int modelId {
            get { return this._modelId; }
            set { this._modelId = value; }
        }

        /// <summary>
        /// The one-int layout matches ResBossHomeFocusMessage and ResBossRefreshForecastMessage, so
        /// getId is the only difference.
        /// </summary>
        protected override bool writing() {
            this.writeInt(this.modelId);
            return true;
        }

        public override int getId() {
            return 144215;
        }

        public string getQueue() {
            return null;
        }

        public string getServer() {
            return null;
        }

        protected override bool reading() {
            this.modelId = this.readInt();
            return true;
        }
    }
}
