/*
 * Holds a player id, another player id and a type byte under message id 103307. It uses the same
 * long, long, byte layout as the game-bound request.
 */
namespace MU.Data.Net {
    public class ReqOtherPlayerInfoToWorldMessage : Message {
        private long _playerId;
        private long _otherPlayerId;
        private byte _type;

        public ReqOtherPlayerInfoToWorldMessage() {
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
        /// Both ids share the long type, so an order mistake here would not stop the read. It would
        /// just hand the receiver the ids reversed.
        /// </summary>
        protected override bool writing(){
            writeLong(playerId);
            writeLong(otherPlayerId);
            writeByte(type);
            return true;
        }

        public override int getId(){
            return 103307;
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
