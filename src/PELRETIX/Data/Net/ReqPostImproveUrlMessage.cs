/*
 * Sends message 529308 with an empty body. writing and reading touch no data and both return true,
 * so only the id identifies the request.
 */
namespace MU.Data.Net {
    public class ReqPostImproveUrlMessage : Message {
        public ReqPostImproveUrlMessage() {
        }

        protected override bool writing(){
            return true;
        }

        public override int getId(){
            return 529308;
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
