/*
 * Carries a player id, a one-byte site and a gem string as message 103326. It uses the same long,
 * byte, string layout as the equip sync message.
 */
namespace MU.Data.Net {
    public class ReqSyncPlayerGemMessage : Message {
        private long _playerId;
        private byte _site;
        private string _gem;

        public ReqSyncPlayerGemMessage() {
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

        public string gem{
            get{
                return _gem;
            }

            set {
                _gem=value;
            }
        }

        /// <summary>
        /// site is a byte property, so it can only hold 0 to 255. It is written and read as exactly
        /// one byte between the id and the string.
        /// </summary>
        protected override bool writing(){
            writeLong(playerId);
            writeByte(site);
            writeString(gem);
            return true;
        }

        public override int getId(){
            return 103326;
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
            gem=readString();
            return true;
        }

    }
}
