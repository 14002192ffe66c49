/*
 * Defines a message carrying one int, line, written and read as a single int.
 */
namespace MU.Data.Net {
    public class ReqGetBriskLineMessage : Message {
        private int _line;

        public ReqGetBriskLineMessage() {}

        public int line {
            get { return this._line; }
            set { this._line = value; }
        }

        /// <summary>
        /// The one int is the entire payload. Writing and reading must stay in step if fields are
        /// ever added.
        /// </summary>
        protected override bool writing() {
            this.writeInt(this.line);
            return true;
        }

        public override int getId() {
            return 731007;
        }

        public string getQueue() {
            return null;
        }

        public string getServer() {
            return null;
        }

        protected override bool reading() {
            this.line = this.readInt();
            return true;
        }
    }
}
