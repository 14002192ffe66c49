/*
 * Carries a player id with current and maximum hp as message 103302, written as a long followed by
 * two ints.
 */
namespace MU.Data.Net {
    public class ReqSyncPlayerHpMessage : Message {
        private long _playerId;
        private int _hp;
        private int _maxHp;

        public ReqSyncPlayerHpMessage() {
        }

        public long playerId{
            get{
                return _playerId;
            }

            set {
                _playerId=value;
            }
        }

        public int hp{
            get{
                return _hp;
            }

            set {
                _hp=value;
            }
        }

        public int maxHp{
            get{
                return _maxHp;
            }

            set {
                _maxHp=value;
            }
        }

        /// <summary>
        /// hp is written before maxHp. Both are ints, so this order is the only thing that keeps
        /// current and maximum apart on the receiving side, and no check ties hp to maxHp.
        /// </summary>
        protected override bool writing(){
            writeLong(playerId);
            writeInt(hp);
            writeInt(maxHp);
            return true;
        }

        public override int getId(){
            return 103302;
        }

        public string getQueue() {
            return null;
        }

        public string getServer() {
            return null;
        }

        protected override bool reading(){
            playerId=readLong();
            hp=readInt();
            maxHp=readInt();
            return true;
        }

    }
}
