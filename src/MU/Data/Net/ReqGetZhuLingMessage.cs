/*
 * Defines a fieldless request whose writing and reading leave the stream untouched; it is
 * distinguished solely by getId returning 130218.
 */
namespace MU.Data.Net {
    public class ReqGetZhuLingMessage : Message {
        public ReqGetZhuLingMessage() {
        }
        protected override bool writing() {
            return true;
        }
        public override int getId() {
            return 130218;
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
