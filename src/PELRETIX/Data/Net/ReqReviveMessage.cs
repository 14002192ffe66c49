/*
 * Sends message 103201 with no payload. writing and reading leave the stream untouched and return
 * true, so the id is the only content.
 */
namespace MU.Data.Net {
    public class ReqReviveMessage : Message {
        public ReqReviveMessage() {
        }

        protected override bool writing(){
            return true;
        }

        public override int getId(){
            return 103201;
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
