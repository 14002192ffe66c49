/*
 * Response with a long dungeonId and two ints, dungeonModelId and skipLayer. writing sends them in
 * that order and reading reads them back in the same order. It has the same layout as
 * ResWonderIslandSkipLayerMessage but returns a different number from getId.
 */
using MU.Data.Net;

namespace MU.Data.Net{
    public class ResRingRegressSkipLayerMessage:Message{
        private long _dungeonId;
        private int _dungeonModelId;
        private int _skipLayer;

        public ResRingRegressSkipLayerMessage(){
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
        public int skipLayer{
            get{
                return _skipLayer;
            }
            set{
                this._skipLayer=value;
            }
        }

        protected override bool writing(){
            writeLong(dungeonId);
            writeInt(dungeonModelId);
            writeInt(skipLayer);
            return true;
        }

        public override int getId(){
            return 700199;
        }

        public string getQueue(){
            return null;
        }

        public string getServer(){
            return null;
        }

        /// <summary>
        /// Reads the long before the two ints, as writing sent them; skipLayer is the last value
        /// read.
        /// </summary>
        protected override bool reading(){
            dungeonId=readLong();
            dungeonModelId=readInt();
            skipLayer=readInt();
            return true;
        }
    }
}
