/*
 * Carries one soul grid id as message 103218, written and read as a single int.
 */
namespace MU.Data.Net {
    public class ReqOpenSoulGridMessage : Message {
        private int _soulGridId;

        public ReqOpenSoulGridMessage() {
        }

        public int soulGridId{
            get{
                return _soulGridId;
            }

            set {
                _soulGridId=value;
            }
        }

        /// <summary>
        /// Only one int is sent, so this body and reading must stay in step if a field is ever
        /// added.
        /// </summary>
        protected override bool writing(){
            writeInt(soulGridId);
            return true;
        }

        public override int getId(){
            return 103218;
        }

        public string getQueue() {
            return null;
        }

        public string getServer() {
            return null;
        }

        protected override bool reading(){
            soulGridId=readInt();
            return true;
        }

    }
}
