/*
 * Carries a player id, a one-byte site and an equip string as message 103325, laid out as long,
 * byte, string.
 */
namespace MU.Data.Net {
    public class ReqSyncPlayerEquipMessage : Message {
        private long _playerId;
        private byte _site;
        private string _equip;

        public ReqSyncPlayerEquipMessage() {
        }

        public long playerId{
            get{
                return _playerId;
            }

            set {
                _playerId=value;
            }
        }

        public byte site{
            get{
                return _site;
            }

            set {
                _site=value;
            }
        }

        public string equip{
            get{
                return _equip;
            }

            set {
                _equip=value;
            }
        }

        /// <summary>
        /// site is a byte property, so it can only hold 0 through 255. It is written as exactly one
        /// byte between the id and the string.
        /// </summary>
        protected override bool writing(){
            writeLong(playerId);
            writeByte(site);
            writeString(equip);
            return true;
        }

        public override int getId(){
            return 103325;
        }

        public string getQueue() {
            return null;
        }

        public string getServer() {
            return null;
        }

        protected override bool reading(){
            playerId=readLong();
            site=readByte();
            equip=readString();
            return true;
        }

    }
}
