/*
 * Carries a script id, an int type and a string payload as message 103328. It uses the same int,
 * int, string layout as the player-to-server script request.
 */
namespace MU.Data.Net {
    public class ReqScriptCommonServerToWorldMessage : Message {
        private int _scriptId;
        private int _type;
        private string _messageData;

        public ReqScriptCommonServerToWorldMessage() {
        }

        public int scriptId{
            get{
                return _scriptId;
            }

            set {
                _scriptId=value;
            }
        }

        public int type{
            get{
                return _type;
            }

            set {
                _type=value;
            }
        }

        public string messageData{
            get{
                return _messageData;
            }

            set {
                _messageData=value;
            }
        }

        /// <summary>
        /// scriptId and type are both ints, so their order is held only by matching reading below.
        /// messageData is written last and read last.
        /// </summary>
        protected override bool writing(){
            writeInt(scriptId);
            writeInt(type);
            writeString(messageData);
            return true;
        }

        public override int getId(){
            return 103328;
        }

        public string getQueue() {
            return null;
        }

        public string getServer() {
            return null;
        }

        protected override bool reading(){
            scriptId=readInt();
            type=readInt();
            messageData=readString();
            return true;
        }

    }
}
