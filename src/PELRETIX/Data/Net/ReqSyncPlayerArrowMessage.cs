/*
 * Carries a player id and an arrowInfo string as message 103333, sent as a long followed by a
 * string.
 */
namespace MU.Data.Net {
    public class ReqSyncPlayerArrowMessage : Message {
        private long _playerId;
        private string _arrowInfo;

        public ReqSyncPlayerArrowMessage() {
        }

        public long playerId{
            get{
                return _playerId;
            }

            set {
                _playerId=value;
            }
        }

        public string arrowInfo{
            get{
                return _arrowInfo;
            }

            set {
                _arrowInfo=value;
            }
        }

        /// <summary>
        /// arrowInfo is written as an opaque string; nothing here parses or checks its contents.
        /// </summary>
        protected override bool writing(){
            writeLong(playerId);
            writeString(arrowInfo);
            return true;
        }

        public override int getId(){
            return 103333;
        }

        public string getQueue() {
            return null;
        }

        public string getServer() {
            return null;
        }

        protected override bool reading(){
            playerId=readLong();
            arrowInfo=readString();
            return true;
        }

    }
}
