/*
 * Response with a long dungeonId followed by two ints, dungeonModelId and endTime. writing sends
 * them in that order and reading restores them in the same order. Its layout matches
 * ResRingRegressMessage, while getId returns a different number.
 */
using MU.Data.Net;

namespace MU.Data.Net{
    public class ResWonderIslandInfoMessage:Message{
        private long _dungeonId;
        private int _dungeonModelId;
        private int _endTime;

        public ResWonderIslandInfoMessage(){
        }

        public long dungeonId{
            get{
                return _dungeonId;
            }
            set{
                this._dungeonId=value;
            }
        }
        public int dungeonModelId{
            get{
                return _dungeonModelId;
            }
            set{
                this._dungeonModelId=value;
            }
        }
        public int endTime{
            get{
                return _endTime;
            }
            set{
                this._endTime=value;
            }
        }

        protected override bool writing(){
            writeLong(dungeonId);
            writeInt(dungeonModelId);
            writeInt(endTime);
            return true;
        }

        public override int getId(){
            return 135201;
        }

        public string getQueue(){
            return null;
        }

        public string getServer(){
            return null;
        }

        /// <summary>
        /// readLong comes first because writing put the long first; the two ints follow, and
        /// endTime is read last.
        /// </summary>
        protected override bool reading(){
            dungeonId=readLong();
            dungeonModelId=readInt();
            endTime=readInt();
            return true;
        }
    }
}
