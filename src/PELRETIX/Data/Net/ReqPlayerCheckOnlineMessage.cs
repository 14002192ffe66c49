/*
 * Carries a single name string as message 103212, written and read as one string.
 */
namespace MU.Data.Net {
    public class ReqPlayerCheckOnlineMessage : Message {
        private string _name;

        public ReqPlayerCheckOnlineMessage() {
        }

        public string name{
            get{
                return _name;
            }

            set {
                _name=value;
            }
        }

        /// <summary>
        /// name is not checked before it is written, so an empty or null value is passed straight
        /// to writeString.
        /// </summary>
        protected override bool writing(){
            writeString(name);
            return true;
        }

        public override int getId(){
            return 103212;
        }

        public string getQueue() {
            return null;
        }

        public string getServer() {
            return null;
        }

        protected override bool reading(){
            name=readString();
            return true;
        }

    }
}
