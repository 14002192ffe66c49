/*
 * Defines a message with no payload: writing and reading touch no data and simply return true, so
 * the class differs from others only by getId.
 */
namespace MU.Data.Net {
    public class ReqBossInfoMessage : Message {
        public ReqBossInfoMessage() {}
        protected override bool writing() {
            return true;
        }

        public override int getId() {
            return 144201;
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
