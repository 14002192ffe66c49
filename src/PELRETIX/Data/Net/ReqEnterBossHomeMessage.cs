/*
 * Defines a message carrying one int, mapId, written and read as a single int.
 */
namespace MU.Data.Net {
    public class ReqEnterBossHomeMessage : Message {
        private int _mapId;

        public ReqEnterBossHomeMessage() {}

        public int mapId {
            get { return this._mapId; }
            set { this._mapId = value; }
        }

        /// <summary>
        /// This one int is the whole payload. A reader built for any other layout would misread it,
        /// so writing and reading must stay in step.
        /// </summary>
        protected override bool writing() {
            this.writeInt(this.mapId);
            return true;
        }

        public override int getId() {
            return 101217;
        }

        public string getQueue() {
            return null;
        }

        public string getServer() {
            return null;
        }

        protected override bool reading() {
            this.mapId = this.readInt();
            return true;
        }
    }
}
