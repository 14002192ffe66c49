/*
 * Response made of two int lists, modelId and counter, with no other fields. writing sends each
 * list as its length followed by its ints, modelId first, and reading rebuilds them in the same
 * order.
 */
using System.Collections.Generic;
using MU.Data.Net;

namespace MU.Data.Net{
    public class ResTowerDefenseDropInfoMessage:Message{

        public ResTowerDefenseDropInfoMessage(){
        }

        /// <summary>
        /// Both lists start empty, so a fresh instance is sent as two zero lengths.
        /// </summary>
        private List<int> _modelId=new List<int>();
        private List<int> _counter=new List<int>();

        public List<int> modelId{
            get{
                return this._modelId;
            }
            set{
                this._modelId=value;
            }
        }
        public List<int> counter{
            get{
                return this._counter;
            }
            set{
                this._counter=value;
            }
        }

        protected override bool writing(){
            writeShort(modelId.Count);
            for(int i0=0;i0<modelId.Count;i0++)
            {
                writeInt(modelId[i0]);
            }
            writeShort(counter.Count);
            for(int i1=0;i1<counter.Count;i1++)
            {
                writeInt(counter[i1]);
            }
            return true;
        }

        public override int getId(){
            return 700192;
        }

        public string getQueue(){
            return null;
        }

        public string getServer(){
            return null;
        }

        /// <summary>
        /// Example: a stream with length 2 and ints 7 and 9, then length 1 and int 4, adds 7 and 9
        /// to modelId and 4 to counter. These come after any entries the lists already held.
        /// </summary>
        protected override bool reading(){
            int length0 = readShort();
            for(int i0=0;i0<length0;i0++)
            {
                this.modelId.Add(readInt());
            }
            int length1 = readShort();
            for(int i1=0;i1<length1;i1++)
            {
                this.counter.Add(readInt());
            }
            return true;
        }
    }
}
