/*
 * Defines a message with no fields: writing and reading each return true without touching data,
 * and getId is its only distinguishing value.
 */
namespace MU.Data.Net {
    public class ResBriskDotMessage : Message {
        public ResBriskDotMessage() {}
        protected override bool writing() {
            return true;
        }

        public override int getId() {
            return 731004;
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
