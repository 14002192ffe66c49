/*
 * Response describing one dungeon with five fields: an int endTime, an int type, a long dungeonId,
 * an int moduleId and an int chapterId. writing sends them in that order, and reading restores
 * them in the same order. Here type is a full int, not the byte used for type in
 * ResOpenQueryEnterDungeonMessage.
 */
using MU.Data.Net;

namespace MU.Data.Net{
    public class ResRingDungeonMessage:Message{
        private int _endTime;
        private int _type;
        private long _dungeonId;
        private int _moduleId;
        private int _chapterId;

        public ResRingDungeonMessage(){
        }

        public int endTime{
            get{
                return _endTime;
            }
            set{
                this._endTime=value;
            }
        }
        public int type{
            get{
                return _type;
            }
            set{
                this._type=value;
            }
        }
        public long dungeonId{
            get{
                return _dungeonId;
            }
            set{
                this._dungeonId=value;
            }
        }
        public int moduleId{
            get{
                return _moduleId;
            }
            set{
                this._moduleId=value;
            }
        }
        public int chapterId{
            get{
                return _chapterId;
            }
            set{
                this._chapterId=value;
            }
        }

        /// <summary>
        /// The long dungeonId sits third, with two ints on each side, giving the layout int, int,
        /// long, int, int. reading must call readLong at the same point.
        /// </summary>
        protected override bool writing(){
            writeInt(endTime);
            writeInt(type);
            writeLong(dungeonId);
            writeInt(moduleId);
            writeInt(chapterId);
            return true;
        }

        public override int getId(){
            return 700080;
        }

        public string getQueue(){
            return null;
        }

        public string getServer(){
            return null;
        }

        protected override bool reading(){
            endTime=readInt();
            type=readInt();
            dungeonId=readLong();
            moduleId=readInt();
            chapterId=readInt();
            return true;
        }
    }
}
