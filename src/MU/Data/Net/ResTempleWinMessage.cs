/*
 * Response with an int useSecondTime, a long exp and a list of ItemInfo beans. writing sends the
 * int, the long, then the list length followed by each bean. reading takes them back in that order
 * and appends the decoded beans to itemInfos.
 */
using System.Collections.Generic;
using MU.Data.Net;

namespace MU.Data.Net{
    public class ResTempleWinMessage:Message{
        private int _useSecondTime;
        private long _exp;

        public ResTempleWinMessage(){
        }

        /// <summary>
        /// Empty at construction, so a fresh instance is sent with a length of zero.
        /// </summary>
        private List<ItemInfo> _itemInfos=new List<MU.Data.Net.ItemInfo>();

        public int useSecondTime{
            get{
                return _useSecondTime;
            }
            set{
                this._useSecondTime=value;
            }
        }
        public long exp{
            get{
                return _exp;
            }
            set{
                this._exp=value;
            }
        }
        public List<ItemInfo> itemInfos{
            get{
                return this._itemInfos;
            }
            set{
                this._itemInfos=value;
            }
        }

        protected override bool writing(){
            writeInt(useSecondTime);
            writeLong(exp);
            writeShort(itemInfos.Count);
            for(int i0=0;i0<itemInfos.Count;i0++)
            {
                writeBean(itemInfos[i0]);
            }
            return true;
        }

        public override int getId(){
            return 134202;
        }

        public string getQueue(){
            return null;
        }

        public string getServer(){
            return null;
        }

        protected override bool reading(){
            useSecondTime=readInt();
            exp=readLong();
            // Example: a length of 2 makes the loop decode two ItemInfo beans and append them to
            // itemInfos; a length of 0 decodes none.
            int length0 = readShort();
            for(int i0=0;i0<length0;i0++)
            {
                this.itemInfos.Add(this.readBean<MU.Data.Net.ItemInfo>());
            }
            return true;
        }
    }
}
