/*
 * Response with an int dungeonModelId, an int time and a list of ItemInfo beans. writing sends the
 * two ints, then the list length, then each bean. reading takes the two ints and the length, then
 * decodes that many ItemInfo beans into dropInfo.
 */
using System.Collections.Generic;
using MU.Data.Net;

namespace MU.Data.Net{
    public class ResRuinsSuccessMessage:Message{
        private int _dungeonModelId;
        private int _time;

        public ResRuinsSuccessMessage(){
        }

        /// <summary>
        /// Starts empty, so an instance sent without adding items carries a length of zero and no
        /// beans.
        /// </summary>
        private List<ItemInfo> _dropInfo=new List<MU.Data.Net.ItemInfo>();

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
        public List<ItemInfo> dropInfo{
            get{
                return this._dropInfo;
            }
            set{
                this._dropInfo=value;
            }
        }

        protected override bool writing(){
            writeInt(dungeonModelId);
            writeInt(time);
            writeShort(dropInfo.Count);
            for(int i0=0;i0<dropInfo.Count;i0++)
            {
                writeBean(dropInfo[i0]);
            }
            return true;
        }

        public override int getId(){
            return 700072;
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
            // The length read here sets how many beans follow. With 0 the loop is skipped and
            // dropInfo keeps whatever it already held.
            int length0 = readShort();
            for(int i0=0;i0<length0;i0++)
            {
                this.dropInfo.Add(this.readBean<MU.Data.Net.ItemInfo>());
            }
            return true;
        }
    }
}
