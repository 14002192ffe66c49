/*
 * Carries a name and an idCard string as message 529214, written as two strings in that order.
 */
namespace MU.Data.Net {
    public class ReqSubmitImproveDataMessage : Message {
        private string _name;
        private string _idCard;

        public ReqSubmitImproveDataMessage() {
        }

        public string name{
            get{
                return _name;
            }

            set {
                _name=value;
            }
        }

        public string idCard{
            get{
                return _idCard;
            }

            set {
                _idCard=value;
            }
        }

        /// <summary>
        /// Both fields are strings, so the reader cannot tell them apart by type. Order alone keeps
        /// name and idCard from being swapped.
        /// </summary>
        protected override bool writing(){
            writeString(name);
            writeString(idCard);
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
            name=readString();
            idCard=readString();
            return true;
        }

    }
}
