/*
 * Defines a message carrying one int, exp, written and read as a single int.
 */
namespace MU.Data.Net {
    public class ResEquipsExpMessage : Message {
        private int _exp;

        public ResEquipsExpMessage() {}

        public int exp {
            get { return this._exp; }
            set { this._exp = value; }
        }

        /// <summary>
        /// The single int is the entire payload, so writing and reading must stay matched if more
        /// fields are added.
        /// </summary>
        protected override bool writing() {
            this.writeInt(this.exp);
            return true;
        }

        public override int getId() {
            return 511014;
        }

        public string getQueue() {
            return null;
        }

        public string getServer() {
            return null;
        }

        protected override bool reading() {
            this.exp = this.readInt();
            return true;
        }
    }
}
