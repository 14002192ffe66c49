/*
 * Carries a player id, an eventcut id with its time, map and monster model ids, and a map position
 * as message 103320. writing and reading agree on the order long, int, long, int, int, short,
 * short. The two coordinates are held as ints but travel in the short form.
 */
namespace MU.Data.Net {
    /**
     * 同步玩家事件CG数据
     */
    public class ReqSyncPlayerEventcutMessage : Message {
        private long _playerId;
        private int _eventcut;
        private long _eventcutTime;
        private int _mapModelId;
        private int _monsterModelId;
        /// <summary>
        /// _mapX and _mapY are ints in memory but go through writeShort and readShort. They are the
        /// only fields here whose wire form differs from their property type.
        /// </summary>
        private int _mapX;
        private int _mapY;

        public ReqSyncPlayerEventcutMessage() {
        }

        public long playerId{
            get{
                return _playerId;
            }

            set {
                _playerId=value;
            }
        }

        public int eventcut{
            get{
                return _eventcut;
            }

            set {
                _eventcut=value;
            }
        }

        public long eventcutTime{
            get{
                return _eventcutTime;
            }

            set {
                _eventcutTime=value;
            }
        }

        public int mapModelId{
            get{
                return _mapModelId;
            }

            set {
                _mapModelId=value;
            }
        }

        public int monsterModelId{
            get{
                return _monsterModelId;
            }

            set {
                _monsterModelId=value;
            }
        }

        public int mapX{
            get{
                return _mapX;
            }

            set {
                _mapX=value;
            }
        }

        public int mapY{
            get{
                return _mapY;
            }

            set {
                _mapY=value;
            }
        }

        /// <summary>
        /// eventcutTime is a long between two ints. Reading it with readInt would misplace every
        /// later field, including both coordinates.
        /// </summary>
        protected override bool writing(){
            writeLong(playerId);
            writeInt(eventcut);
            writeLong(eventcutTime);
            writeInt(mapModelId);
            writeInt(monsterModelId);
            writeShort(mapX);
            writeShort(mapY);
            return true;
        }

        public override int getId(){
            return 103320;
        }

        public string getQueue() {
            return null;
        }

        public string getServer() {
            return null;
        }

        /// <summary>
        /// The readShort results are assigned into the int coordinates, mirroring the writeShort
        /// calls in writing.
        /// </summary>
        protected override bool reading(){
            playerId=readLong();
            eventcut=readInt();
            eventcutTime=readLong();
            mapModelId=readInt();
            monsterModelId=readInt();
            mapX=readShort();
            mapY=readShort();
            return true;
        }

    }
}
