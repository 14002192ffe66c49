/*
 * Response with a long dungeonId followed by two ints, dungeonModelId and endTime. writing sends
 * the three in that order and reading restores them in the same order.
 */
using MU.Data.Net;

namespace MU.Data.Net{
    public class ResRingRegressMessage:Message{
        private long _dungeonId;
        private int _dungeonModelId;
        private int _endTime;

        public ResRingRegressMessage(){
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

        /// <summary>
        /// Here the long comes first, unlike ResRingDungeonMessage, where it follows two ints. Each
        /// message keeps its own order, so fields cannot be matched between messages by position.
        /// </summary>
        protected override bool writing(){
            writeLong(dungeonId);
            writeInt(dungeonModelId);
            writeInt(endTime);
            return true;
        }

        public override int getId(){
            return 700088;
        }

        public string getQueue(){
            return null;
        }

        public string getServer(){
            return null;
        }

        protected override bool reading(){
            dungeonId=readLong();
            dungeonModelId=readInt();
            endTime=readInt();
            return true;
        }
    }
}
