/*
 * Carries a player id and an int userInfo as message 529307, which is in the 529 id range rather
 * than the 103 range.
 */
namespace MU.Data.Net {
    public class ReqPlayerImproveInfoToServerMessage : Message {
        private long _playerId;
        private int _userInfo;

        public ReqPlayerImproveInfoToServerMessage() {
        }

        public long playerId{
            get{
                return _playerId;
            }

            set {
                _playerId=value;
            }
        }

        public int userInfo{
            get{
                return _userInfo;
            }

            set {
                _userInfo=value;
            }
        }

        /// <summary>
        /// The long goes first and the int second, and reading follows the same order.
        /// </summary>
        protected override bool writing(){
            writeLong(playerId);
            writeInt(userInfo);
            return true;
        }

        public override int getId(){
            return 529307;
        }

        public string getQueue() {
            return null;
        }

        public string getServer() {
            return null;
        }

        protected override bool reading(){
            playerId=readLong();
            userInfo=readInt();
            return true;
        }

    }
}
