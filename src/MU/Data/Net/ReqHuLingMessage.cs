/*
 * Defines an empty request identified only by getId returning 130221; writing and reading add
 * nothing to the stream and return true.
 */
namespace MU.Data.Net {
    public class ReqHuLingMessage : Message {
        public ReqHuLingMessage() {
        }
        protected override bool writing() {
            return true;
        }
        public override int getId() {
            return 130221;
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
