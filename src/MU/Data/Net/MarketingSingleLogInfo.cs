/*
 * Holds one trade log entry: an int time value, a type byte, a trader name and id, two int price
 * fields and a nested ItemInfo bean. writing() and reading() share one field order, and the nested
 * bean is always last. Up to tradersid the layout matches MarketingSingleLogInfoBean. The two ints
 * after tradersid are pricegold and priceyuanbao here, where that class has tax and diamond.
 */
using System.Net.Sockets;
namespace MU.Data.Net
{
    public class MarketingSingleLogInfo : Bean
    {
        /// <summary>
        /// Kept as a 32-bit int in memory and on the wire, so whatever time value the peer sends
        /// must fit in int range.
        /// </summary>
        private int _transactiontime;
        private byte _transactiontype;
        private string _tradersname;
        private long _tradersid;
        private int _pricegold;
        private int _priceyuanbao;
        /// <summary>
        /// Encoded by writeBean and decoded by readBean&lt;ItemInfo&gt;(), so its own field layout
        /// follows the other fields of each record.
        /// </summary>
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
        public int pricegold
        {
            get
            {
                return _pricegold;
            }
            set
            {
                _pricegold = value;
            }
        }
        public int priceyuanbao
        {
            get
            {
                return _priceyuanbao;
            }
            set
            {
                _priceyuanbao = value;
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
        /// Order on the wire: int, byte, string, long, int, int, then the ItemInfo bean. pricegold
        /// goes before priceyuanbao, and reading() depends on that.
        /// </summary>
        protected override bool writing()
        {
            writeInt(transactiontime);
            writeByte(transactiontype);
            writeString(tradersname);
            writeLong(tradersid);
            writeInt(pricegold);
            writeInt(priceyuanbao);
            writeBean(iteminfo);
            return true;
        }
        #region Reading and Writing
        /// <summary>
        /// Assigns the fields in writing()'s order. The ItemInfo property is replaced by whatever
        /// readBean&lt;ItemInfo&gt;() returns rather than being filled in place.
        /// </summary>
        protected override bool reading()
        {
            this.transactiontime = this.readInt();
            this.transactiontype = this.readByte();
            this.tradersname = this.readString();
            this.tradersid = this.readLong();
            this.pricegold = this.readInt();
            this.priceyuanbao = this.readInt();
            this.iteminfo = this.readBean<ItemInfo>();
            return true;
        }
        #endregion
        #endregion
    }
}
