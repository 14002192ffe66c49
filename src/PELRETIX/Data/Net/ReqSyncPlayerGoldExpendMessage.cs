/*
 * Carries a player id, an int reason and an int gold amount as message 103337, written as a long
 * then two ints.
 */
namespace MU.Data.Net {
    public class ReqSyncPlayerGoldExpendMessage : Message {
        private long _playerId;
        private int _reason;
        private int _gold;

        public ReqSyncPlayerGoldExpendMessage() {
        }

        public long playerId{
            get{
                return _playerId;
            }

            set {
                _playerId=value;
            }
        }

        public int reason{
            get{
                return _reason;
            }

            set {
                _reason=value;
            }
        }

        public int gold{
            get{
                return _gold;
            }

            set {
                _gold=value;
            }
        }

        /// <summary>
        /// reason and gold are both ints, so the reader cannot detect a swap. Keeping reason before
        /// gold in both methods is what keeps the amount in the right field.
        /// </summary>
        protected override bool writing(){
            writeLong(playerId);
            writeInt(reason);
            writeInt(gold);
            return true;
        }

        public override int getId(){
            return 103337;
        }

        public string getQueue() {
            return null;
        }

        public string getServer() {
            return null;
        }

        protected override bool reading(){
            playerId=readLong();
            reason=readInt();
            gold=readInt();
            return true;
        }

    }
}
