/*
 * Carries the requesting player's id, another player's id and a one-byte type as message 103308.
 * writing sends two longs then a byte, and reading restores them in the same order.
 */
namespace MU.Data.Net {
    public class ReqOtherPlayerInfoToGameMessage : Message {
        private long _playerId;
        private long _otherPlayerId;
        private byte _type;

        public ReqOtherPlayerInfoToGameMessage() {
        }

        public long playerId{
            get{
                return _playerId;
            }

            set {
                _playerId=value;
            }
        }

        public long otherPlayerId{
            get{
                return _otherPlayerId;
            }

            set {
                _otherPlayerId=value;
            }
        }

        public byte type{
            get{
                return _type;
            }

            set {
                _type=value;
            }
        }

        /// <summary>
        /// playerId must come before otherPlayerId. Both are longs, so swapping them would not fail
        /// a read; it would silently exchange the two ids.
        /// </summary>
        protected override bool writing(){
            writeLong(playerId);
            writeLong(otherPlayerId);
            writeByte(type);
            return true;
        }

        public override int getId(){
            return 103308;
        }

        public string getQueue() {
            return null;
        }

        public string getServer() {
            return null;
        }

        protected override bool reading(){
            playerId=readLong();
            otherPlayerId=readLong();
            type=readByte();
            return true;
        }

    }
}
