/*
 * Defines a fieldless request: writing and reading return true without touching the stream, so
 * getId's constant 130204 is all that marks it.
 */
namespace MU.Data.Net {
    public class ReqStrengthenStateMessage : Message {
        public ReqStrengthenStateMessage() {
        }
        protected override bool writing() {
            return true;
        }
        public override int getId() {
            return 130204;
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
