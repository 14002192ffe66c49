/*
 * Defines a request with no payload: writing and reading do nothing and return true, so only the
 * constant 130220 from getId marks it.
 */
namespace MU.Data.Net {
    public class ReqGetHuLingMessage : Message {
        public ReqGetHuLingMessage() {
        }
        protected override bool writing() {
            return true;
        }
        public override int getId() {
            return 130220;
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
