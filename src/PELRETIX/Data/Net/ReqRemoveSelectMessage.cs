/*
 * Sends message 529214 with no fields. writing and reading do nothing but return true, so the id
 * alone is the request.
 */
namespace MU.Data.Net {
    public class ReqRemoveSelectMessage : Message {
        public ReqRemoveSelectMessage() {
        }

        protected override bool writing(){
            return true;
        }

        public override int getId(){
            return 529214;
        }

        public string getQueue() {
            return null;
        }

        public string getServer() {
            return null;
        }

        protected override bool reading(){
            return true;
        }

    }
}
