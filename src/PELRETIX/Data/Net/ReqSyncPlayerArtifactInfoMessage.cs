/*
 * Carries a player id, an int lv and a long exp as message 512317, written and read in that order.
 */
namespace MU.Data.Net {
    public class ReqSyncPlayerArtifactInfoMessage : Message {
        private long _playerId;
        private int _lv;
        private long _exp;

        public ReqSyncPlayerArtifactInfoMessage() {
        }

        public long playerId{
            get{
                return _playerId;
            }

            set {
                _playerId=value;
            }
        }

        public int lv{
            get{
                return _lv;
            }

            set {
                _lv=value;
            }
        }

        public long exp{
            get{
                return _exp;
            }

            set {
                _exp=value;
            }
        }

        /// <summary>
        /// lv is an int but exp is a long, so the long, int, long order must be kept. Reading exp
        /// with readInt, or placing it before lv, would misalign the rest of the stream.
        /// </summary>
        protected override bool writing(){
            writeLong(playerId);
            writeInt(lv);
            writeLong(exp);
            return true;
        }

        public override int getId(){
            return 512317;
        }

        public string getQueue() {
            return null;
        }

        public string getServer() {
            return null;
        }

        protected override bool reading(){
            playerId=readLong();
            lv=readInt();
            exp=readLong();
            return true;
        }

    }
}
