/*
 * Defines a request with no fields; writing and reading contribute nothing to the stream, leaving
 * the getId constant 130214 as its only distinguishing content.
 */
namespace MU.Data.Net {
    public class ReqNRefineLoadDefineMessage : Message {
        public ReqNRefineLoadDefineMessage() {
        }
        protected override bool writing() {
            return true;
        }
        public override int getId() {
            return 130214;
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
