/*
 * Carries a player id and a user id string as message 103309. It writes a long then a string and
 * reads them back in that order; the queue and server lookups both return null.
 */
namespace MU.Data.Net {
    public class ReqNonageTimeToWorldMessage : Message {
        private long _playerId;
        private string _userId;

        public ReqNonageTimeToWorldMessage() {
        }

        public long playerId{
            get{
                return _playerId;
            }

            set {
                _playerId=value;
            }
        }

        public string userId{
            get{
                return _userId;
            }

            set {
                _userId=value;
            }
        }

        /// <summary>
        /// The field order here must match reading below. Swapping the long and the string would
        /// make the receiver misread every field after the first.
        /// </summary>
        protected override bool writing(){
            writeLong(playerId);
            writeString(userId);
            return true;
        }

        public override int getId(){
            return 103309;
        }

        public string getQueue() {
            return null;
        }

        public string getServer() {
            return null;
        }

        protected override bool reading(){
            playerId=readLong();
            userId=readString();
            return true;
        }

    }
}
