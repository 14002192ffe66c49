/*
 * Response with four ints: dungeonModelId, time, ringModelId and mapModelId. writing sends them in
 * that order and reading assigns them back in the same order. The layout is four int values, with
 * no length prefix or nested bean.
 */
using MU.Data.Net;

namespace MU.Data.Net{
    public class ResRingChallengeSuccessMessage:Message{
        private int _dungeonModelId;
        private int _time;
        private int _ringModelId;
        private int _mapModelId;

        public ResRingChallengeSuccessMessage(){
        }

        public int dungeonModelId{
            get{
                return _dungeonModelId;
            }
            set{
                this._dungeonModelId=value;
            }
        }
        public int time{
            get{
                return _time;
            }
            set{
                this._time=value;
            }
        }
        public int ringModelId{
            get{
                return _ringModelId;
            }
            set{
                this._ringModelId=value;
            }
        }
        public int mapModelId{
            get{
                return _mapModelId;
            }
            set{
                this._mapModelId=value;
            }
        }

        /// <summary>
        /// Any reordering here has to be copied into reading. Because all four fields are ints, a
        /// mismatch would not shift the stream; it would put values into the wrong properties
        /// without any visible failure.
        /// </summary>
        protected override bool writing(){
            writeInt(dungeonModelId);
            writeInt(time);
            writeInt(ringModelId);
            writeInt(mapModelId);
            return true;
        }

        public override int getId(){
            return 700074;
        }

        public string getQueue(){
            return null;
        }

        public string getServer(){
            return null;
        }

        protected override bool reading(){
            dungeonModelId=readInt();
            time=readInt();
            ringModelId=readInt();
            mapModelId=readInt();
            return true;
        }
    }
}
