/*
 * Defines a message with no payload: writing and reading only return true, leaving getId as the
 * single value that sets it apart.
 */
namespace MU.Data.Net {
    public class ReqDidQuitBossHomeMessage : Message {
        public ReqDidQuitBossHomeMessage() {}
        protected override bool writing() {
            return true;
        }

        public override int getId() {
            return 101218;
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
