/*
 * Carries a player id, a PlayerAppearanceInfo bean, a kingcityBuffId and a vipId as message
 * 103306. The bean sits between the long and the two ints, so its own serialized form decides
 * where the trailing ints start.
 */
namespace MU.Data.Net {
    public class ReqSyncPlayerAppearanceInfoMessage : Message {
        private long _playerId;
        private PlayerAppearanceInfo _appearanceInfo;
        private int _kingcityBuffId;
        private int _vipId;

        public ReqSyncPlayerAppearanceInfoMessage() {
        }

        public long playerId{
            get{
                return _playerId;
            }

            set {
                _playerId=value;
            }
        }

        public PlayerAppearanceInfo appearanceInfo{
            get{
                return _appearanceInfo;
            }

            set {
                _appearanceInfo=value;
            }
        }

        public int kingcityBuffId{
            get{
                return _kingcityBuffId;
            }

            set {
                _kingcityBuffId=value;
            }
        }

        public int vipId{
            get{
                return _vipId;
            }

            set {
                _vipId=value;
            }
        }

        protected override bool writing(){
            writeLong(playerId);
            // writeBean hands the nested object to its own serializer. reading must call readBean
            // with the same PlayerAppearanceInfo type at this exact position.
            writeBean(appearanceInfo);
            writeInt(kingcityBuffId);
            writeInt(vipId);
            return true;
        }

        public override int getId(){
            return 103306;
        }

        public string getQueue() {
            return null;
        }

        public string getServer() {
            return null;
        }

        protected override bool reading(){
            playerId=readLong();
            // The nested object is built from the stream before the two ints are read. Its layout
            // must therefore match whatever wrote it, or kingcityBuffId and vipId are taken from
            // the wrong place.
            appearanceInfo=this.readBean<PlayerAppearanceInfo>();
            kingcityBuffId=readInt();
            vipId=readInt();
            return true;
        }

    }
}
