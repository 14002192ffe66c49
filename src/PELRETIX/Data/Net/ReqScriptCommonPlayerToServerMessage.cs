/*
 * Carries a script id, an int type and a free-form string payload as message 103213. It writes two
 * ints then the string and reads them back in that order.
 */
namespace MU.Data.Net {
    /**
     * 人物在剧情内(game)对剧情的请求
     */
    public class ReqScriptCommonPlayerToServerMessage : Message {
        private int _scriptId;
        private int _type;
        private string _messageData;

        public ReqScriptCommonPlayerToServerMessage() {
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
        /// scriptId and type are both ints, so the reader cannot detect a swap between them; each
        /// value would simply land in the other field. messageData is sent as given, with no check
        /// on its contents.
        /// </summary>
        protected override bool writing(){
            writeInt(scriptId);
            writeInt(type);
            writeString(messageData);
            return true;
        }

        public override int getId(){
            return 103213;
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
