/*
 * Defines a message with no fields, so writing and reading each just return true, and getId alone
 * sets it apart.
 */
namespace MU.Data.Net {
    public class ReqBriskInfoMessage : Message {
        public ReqBriskInfoMessage() {}
        protected override bool writing() {
            return true;
        }

        public override int getId() {
            return 731001;
        }

        public string getQueue() {
            return null;
        }

        public string getServer() {
            return null;
        }

        protected override bool reading() {
            return true;
        }
    }
}
