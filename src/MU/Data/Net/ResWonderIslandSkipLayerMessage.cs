/*
 * Response with a long dungeonId and two ints, dungeonModelId and skipLayer. writing sends them in
 * that order and reading reads them back in the same order. Its layout matches
 * ResRingRegressSkipLayerMessage, and only getId's number keeps the two apart.
 */
using MU.Data.Net;

namespace MU.Data.Net{
    public class ResWonderIslandSkipLayerMessage:Message{
        private long _dungeonId;
        private int _dungeonModelId;
        private int _skipLayer;

        public ResWonderIslandSkipLayerMessage(){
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

        /// <summary>
        /// skipLayer goes last, after dungeonId and dungeonModelId. reading must take the same
        /// three values in the same sequence.
        /// </summary>
        protected override bool writing(){
            writeLong(dungeonId);
            writeInt(dungeonModelId);
            writeInt(skipLayer);
            return true;
        }

        public override int getId(){
            return 135202;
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
            skipLayer=readInt();
            return true;
        }
    }
}
