/*
 * Carries an int briskId and a bool status, written and read as int then bool.
 */
namespace MU.Data.Net {
    public class ResBriskActivityMessage : Message {
        private int _briskId;
        private bool _status;

        public ResBriskActivityMessage() {}

        public int briskId {
            get { return this._briskId; }
            set { this._briskId = value; }
        }

        public bool status {
            get { return this._status; }
            set { this._status = value; }
        }

        /// <summary>
        /// The int comes before the bool in both methods. The reader must take the int first or it
        /// would misread both values.
        /// </summary>
        protected override bool writing() {
            this.writeInt(this.briskId);
            this.writeBool(this.status);
            return true;
        }

        public override int getId() {
            return 731006;
        }

        public string getQueue() {
            return null;
        }

        public string getServer() {
            return null;
        }

        protected override bool reading() {
            this.briskId = this.readInt();
            this.status = this.readBool();
            return true;
        }
    }
}
