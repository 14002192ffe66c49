/*
 * Holds an activity id, three integer lists and two trailing ints, and turns them into and back
 * from the base Message format. Every list goes out as a short count followed by its ints in list
 * order, and reading mirrors that by reading each count and appending that many ints. The three
 * list blocks sit back to back with no separators, so the counts alone tell reading where one list
 * ends and the next begins.
 */
using System.Collections.Generic;
using System;
namespace MU.Data.Net
{
    public class ResActivityNationalShopMessage : Message 
    {
        private int _activityId;

        /// <summary>
        /// All three lists start empty so writing works on a new instance. An empty list is written
        /// as a count of zero with no entries.
        /// </summary>
        private List<int> _items = new List<int>();

        private List<int> _allLimitItems = new List<int>();

        private List<int> _limitItemsRecord = new List<int>();

        private int _freeOfChargeRefresh;

        private int _remain;

        /// <summary>
        /// 构造函数
        /// </summary>
        public ResActivityNationalShopMessage()
        {
        }

        public int activityId
        {
            get { return _activityId; }
            set
            {
                _activityId = value;
            }
        }

        public List<int> items
        {
            get { return _items; }
            set
            {
                _items = value;
            }
        }

        public List<int> allLimitItems
        {
            get { return _allLimitItems; }
            set
            {
                _allLimitItems = value;
            }
        }

        public List<int> limitItemsRecord
        {
            get { return _limitItemsRecord; }
            set
            {
                _limitItemsRecord = value;
            }
        }

        public int freeOfChargeRefresh
        {
            get { return _freeOfChargeRefresh; }
            set
            {
                _freeOfChargeRefresh = value;
            }
        }

        public int remain
        {
            get { return _remain; }
            set
            {
                _remain = value;
            }
        }

        protected override bool writing()
        {
            this.writeInt(this.activityId);
            // For example, items [5, 9], allLimitItems [] and limitItemsRecord [7] yield the
            // sequence 2, 5, 9, then 0, then 1, 7, followed by freeOfChargeRefresh and remain.
            this.writeShort(this.items.Count);
            for (int idx69=0;idx69<this.items.Count;idx69++)
            {
                this.writeInt(this.items[idx69]);
            }
            this.writeShort(this.allLimitItems.Count);
            for (int idx70=0;idx70<this.allLimitItems.Count;idx70++)
            {
                this.writeInt(this.allLimitItems[idx70]);
            }
            this.writeShort(this.limitItemsRecord.Count);
            for (int idx71=0;idx71<this.limitItemsRecord.Count;idx71++)
            {
                this.writeInt(this.limitItemsRecord[idx71]);
            }
            // The two plain ints follow the last list, so reading only reaches them after
            // consuming every list entry.
            this.writeInt(this.freeOfChargeRefresh);
            this.writeInt(this.remain);

            return true;
        }

        public override int getId()
        {
            return 700141;
        }

        public string getQueue()
        {
            return null;
        }

        public string getServer()
        {
            return null;
        }

        /// <summary>
        /// Assumes the lists are still empty, because values read here are appended. Reusing an
        /// instance that already holds entries would mix old and new items.
        /// </summary>
        protected override bool reading()
        {
            this.activityId = this.readInt();
            int idx72 = this.readShort();
            for (int idx73 = 0; idx73<idx72; idx73++)
            {
                this.items.Add(this.readInt());
            }
            int idx74 = this.readShort();
            for (int idx75 = 0; idx75<idx74; idx75++)
            {
                this.allLimitItems.Add(this.readInt());
            }
            int idx76 = this.readShort();
            for (int idx77 = 0; idx77<idx76; idx77++)
            {
                this.limitItemsRecord.Add(this.readInt());
            }
            this.freeOfChargeRefresh = this.readInt();
            this.remain = this.readInt();

            return true;
        }
    }

}
