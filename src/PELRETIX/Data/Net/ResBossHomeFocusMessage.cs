/*
 * Defines a message carrying a single int, modelId, written and read as one int.
 */
namespace MU.Data.Net {
    public class ResBossHomeFocusMessage : Message {
        private int _modelId;

        public ResBossHomeFocusMessage() {}

        public int modelId {
            get { return this._modelId; }
            set { this._modelId = value; }
        }

        /// <summary>
        /// This one-int layout matches ResBossRefreshForecastMessage and ResClearTombMessage, so
        /// only getId tells the three apart.
        /// </summary>
        protected override bool writing() {
            this.writeInt(this.modelId);
            return true;
        }

        public override int getId() {
            return 700087;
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
