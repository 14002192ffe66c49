/*
 * Carries a name and an idCard string as message 103208, both sent as strings in that order.
 */
namespace MU.Data.Net {
    public class ReqPlayerNonageRegisterMessage : Message {
        private string _name;
        private string _idCard;

        public ReqPlayerNonageRegisterMessage() {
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
        /// Both fields are strings, so a reversed order here would still read without error. It
        /// would instead swap the name and idCard values on the receiving side.
        /// </summary>
        protected override bool writing(){
            writeString(name);
            writeString(idCard);
            return true;
        }

        public override int getId(){
            return 103208;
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
