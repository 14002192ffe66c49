/*
 * Response with an int pickupItemCount and two int lists, itemsModelId and itemsNum. writing sends
 * the count, then each list as its own length followed by its entries. reading reverses these
 * steps, so each list carries its own length on the wire.
 */
using System.Collections.Generic;
using MU.Data.Net;

namespace MU.Data.Net{
    public class ResPickupItemInDungeon:Message{
        private int _pickupItemCount;

        public ResPickupItemInDungeon(){
        }

        /// <summary>
        /// Both lists start empty, so a fresh instance is sent as the count followed by two zero
        /// lengths.
        /// </summary>
        private List<int> _itemsModelId=new List<int>();
        private List<int> _itemsNum=new List<int>();

        public int pickupItemCount{
            get{
                return _pickupItemCount;
            }
            set{
                this._pickupItemCount=value;
            }
        }
        public List<int> itemsModelId{
            get{
                return this._itemsModelId;
            }
            set{
                this._itemsModelId=value;
            }
        }
        public List<int> itemsNum{
            get{
                return this._itemsNum;
            }
            set{
                this._itemsNum=value;
            }
        }

        protected override bool writing(){
            writeInt(pickupItemCount);
            writeShort(itemsModelId.Count);
            for(int i0=0;i0<itemsModelId.Count;i0++)
            {
                writeInt(itemsModelId[i0]);
            }
            // itemsNum is sent with its own length, written separately from the length of
            // itemsModelId.
            writeShort(itemsNum.Count);
            for(int i1=0;i1<itemsNum.Count;i1++)
            {
                writeInt(itemsNum[i1]);
            }
            return true;
        }

        public override int getId(){
            return 700073;
        }

        public string getQueue(){
            return null;
        }

        public string getServer(){
            return null;
        }

        /// <summary>
        /// Example: a stream carrying count 3, then length 2 with ints 10 and 11, then length 2
        /// with ints 1 and 5, yields pickupItemCount 3, itemsModelId [10, 11] and itemsNum [1, 5].
        /// Each list's new entries are added after whatever it already held.
        /// </summary>
        protected override bool reading(){
            pickupItemCount=readInt();
            int length0 = readShort();
            for(int i0=0;i0<length0;i0++)
            {
                this.itemsModelId.Add(readInt());
            }
            int length1 = readShort();
            for(int i1=0;i1<length1;i1++)
            {
                this.itemsNum.Add(readInt());
            }
            return true;
        }
    }
}
