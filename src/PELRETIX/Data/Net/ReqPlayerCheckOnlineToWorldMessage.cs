/*
 * Carries a player id, another id, an x and y position and a type byte as message 103311. The
 * coordinates are held as ints but go through the short writer and reader.
 */
namespace MU.Data.Net {
    public class ReqPlayerCheckOnlineToWorldMessage : Message {
        private long _playerId;
        private long _othersid;
        /// <summary>
        /// _x and _y are ints in memory only; on the wire they use the short form.
        /// </summary>
        private int _x;
        private int _y;
        private byte _type;

        public ReqPlayerCheckOnlineToWorldMessage() {
        }

        public long playerId{
            get{
                return _playerId;
            }

            set {
                _playerId=value;
            }
        }

        public long othersid{
            get{
                return _othersid;
            }

            set {
                _othersid=value;
            }
        }

        public int x{
            get{
                return _x;
            }

            set {
                _x=value;
            }
        }

        public int y{
            get{
                return _y;
            }

            set {
                _y=value;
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
        /// x and y are written with writeShort and read with readShort, so both sides must keep the
        /// short form. Changing only one side would shift type and leave the reader out of step.
        /// </summary>
        protected override bool writing(){
            writeLong(playerId);
            writeLong(othersid);
            writeShort(x);
            writeShort(y);
            writeByte(type);
            return true;
        }

        public override int getId(){
            return 103311;
        }

        public string getQueue() {
            return null;
        }

        public string getServer() {
            return null;
        }

        protected override bool reading(){
            playerId=readLong();
            othersid=readLong();
            x=readShort();
            y=readShort();
            type=readByte();
            return true;
        }

    }
}
