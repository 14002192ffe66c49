/*
 * Encodes and decodes one trade record: an int time value, a type byte, a trader name and id, two
 * int fields (tax, then diamond) and a nested ItemInfo bean. ResMarketingRecordMessage reads its
 * list entries as this type. The layout matches MarketingSingleLogInfo except for the meaning of
 * the two ints after tradersid.
 */
using System.Net.Sockets;
namespace MU.Data.Net
{
    public class MarketingSingleLogInfoBean : Bean
    {
        private int _transactiontime;
        private byte _transactiontype;
        private string _tradersname;
        private long _tradersid;
        /// <summary>
        /// tax and diamond are each written as 32-bit ints straight after tradersid, with tax
        /// first.
        /// </summary>
        private int _tax;
        private int _diamond;
        private ItemInfo _iteminfo;
        public int transactiontime
        {
            get
            {
                return _transactiontime;
            }
            set
            {
                _transactiontime = value;
            }
        }
        public byte transactiontype
        {
            get
            {
                return _transactiontype;
            }
            set
            {
                _transactiontype = value;
            }
        }
        public string tradersname
        {
            get
            {
                return _tradersname;
            }
            set
            {
                _tradersname = value;
            }
        }
        public long tradersid
        {
            get
            {
                return _tradersid;
            }
            set
            {
                _tradersid = value;
            }
        }
        public int tax
        {
            get
            {
                return _tax;
            }
            set
            {
                _tax = value;
            }
        }
        public int diamond
        {
            get
            {
                return _diamond;
            }
            set
            {
                _diamond = value;
            }
        }
        public ItemInfo iteminfo
        {
            get
            {
                return _iteminfo;
            }
            set
            {
                _iteminfo = value;
            }
        }
        #region Reading and Writing
        /// <summary>
        /// Wire sequence: int, byte, string, long, int, int, ItemInfo bean. reading() repeats it
        /// field for field.
        /// </summary>
        protected override bool writing()
        {
            writeInt(transactiontime);
            writeByte(transactiontype);
            writeString(tradersname);
            writeLong(tradersid);
            writeInt(tax);
            writeInt(diamond);
            writeBean(iteminfo);
            return true;
        }
        #region Reading and Writing
        /// <summary>
        /// Reads in writing()'s order, ending with readBean&lt;ItemInfo&gt;(). If one width changes
        /// on either side, the nested bean is decoded from the wrong bytes.
        /// </summary>
        protected override bool reading()
        {
            this.transactiontime = this.readInt();
            this.transactiontype = this.readByte();
            this.tradersname = this.readString();
            this.tradersid = this.readLong();
            this.tax = this.readInt();
            this.diamond = this.readInt();
            this.iteminfo = this.readBean<ItemInfo>();
            return true;
        }
        #endregion
        #endregion
    }
}
