/*
 * Message carrying a store listing: an Int32 cellnum, a list of ItemInfo beans, and two Int32
 * values for a cooling-down grid. writing emits them in that order, with the list sent as a short
 * count followed by the beans. reading mirrors that order and appends the decoded beans to items.
 */
using System;
using System.Collections.Generic;
namespace MU.Data.Net
{
    public class ResStoreItemInfosMessage : Message
    {

        private Int32 _cellnum;
        public Int32 cellnum
        {
            get { return _cellnum; }
            set { _cellnum = value; }
        }
        private List<ItemInfo> _items = new List<ItemInfo>();
        public List<ItemInfo> items
        {
            get { return _items; }
            set { _items = value; }
        }
        private Int32 _coolDowningGridId;
        public Int32 coolDowningGridId
        {
            get { return _coolDowningGridId; }
            set { _coolDowningGridId = value; }
        }
        private Int32 _coolDowningGridTime;
        public Int32 coolDowningGridTime
        {
            get { return _coolDowningGridTime; }
            set { _coolDowningGridTime = value; }
        }



        public ResStoreItemInfosMessage()
        {
        }
        protected override bool writing()
        {
            writeInt(cellnum);
            // Only the count and the beans are sent, so the reader learns how many ItemInfo
            // payloads to decode from this one value. For example, two items send 2, then two
            // beans, and then the cool-down fields.
            writeShort(items.Count);
            for (int i = 0; i < items.Count; i++)
            {
                writeBean(items[i]);
            }
            // coolDowningGridId is Int32 but goes through writeShort and readShort, while
            // coolDowningGridTime uses the Int methods, so the id must fit the short slot.
            writeShort(coolDowningGridId);
            writeInt(coolDowningGridTime);
            return true;
        }


        public override int getId()
        {
            return 112100;
        }

        public string getQueue()
        {
            return null;
        }

        public string getServer()
        {
            return null;
        }

        protected override bool reading()
        {
            this.cellnum = readInt();
            // Decoded items are appended to items, so a reused instance keeps its earlier entries.
            // A count of zero or below adds nothing, and the two cool-down fields are read next
            // either way.
            List<ItemInfo> itemsTemp = new List<ItemInfo>();
            int itemsSize = readShort();
            for (int i = 0; i < itemsSize; i++)
            {
                var tempbean = this.readBean<ItemInfo>();
                itemsTemp.Add(tempbean);
            }
            {
                items.AddRange(itemsTemp);
            }
            this.coolDowningGridId = readShort();
            this.coolDowningGridTime = readInt();
            return true;
        }

    }

}
