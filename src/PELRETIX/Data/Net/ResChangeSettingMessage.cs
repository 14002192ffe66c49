/*
 * Defines a message carrying one string, setting, written and read as a single string.
 */
namespace MU.Data.Net {
    public class ResChangeSettingMessage : Message {
        private string _setting;

        public ResChangeSettingMessage() {}

        public string setting {
            get { return this._setting; }
            set { this._setting = value; }
        }

        /// <summary>
        /// The whole payload is this one string, and any structure inside it is not parsed here.
        /// </summary>
        protected override bool writing() {
            this.writeString(this.setting);
            return true;
        }

        public override int getId() {
            return 511219;
        }

        public string getQueue() {
            return null;
        }

        public string getServer() {
            return null;
        }

        protected override bool reading() {
            this.setting = this.readString();
            return true;
        }
    }
}
