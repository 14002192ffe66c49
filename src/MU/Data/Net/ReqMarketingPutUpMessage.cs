/*
 * Message with id 740201 that carries a goods id, a price, a quantity, a tip byte and a password.
 * writing() and reading() use the order long, int, int, byte, string.
 */
using System.Net.Sockets;
namespace MU.Data.Net
{
    public class ReqMarketingPutUpMessage : Message
    {
        private long _goodsid;
        private int _price;
        /// <summary>
        /// Unlike num in ReqMarketingBuyMessage, this field goes through writeInt and readInt, so
        /// it has the full 32-bit range on the wire.
        /// </summary>
        private int _num;
        private byte _tip;
        private string _password;
        public long goodsid
        {
            get
            {
                return _goodsid;
            }
            set
            {
                _goodsid = value;
            }
        }
        public int price
        {
            get
            {
                return _price;
            }
            set
            {
                _price = value;
            }
        }
        public int num
        {
            get
            {
                return _num;
            }
            set
            {
                _num = value;
            }
        }
        public byte tip
        {
            get
            {
                return _tip;
            }
            set
            {
                _tip = value;
            }
        }
        public string password
        {
            get
            {
                return _password;
            }
            set
            {
                _password = value;
            }
        }
        #region Reading and Writing
        /// <summary>
        /// price and num are written before tip, and password is last. Reordering any of them here
        /// requires the same change in reading().
        /// </summary>
        protected override bool writing()
        {
            /*in goodsid*/
            writeLong(goodsid);
            /*in price*/
            writeInt(price);
            /*in num*/
            writeInt(num);
            /*in tip*/
            writeByte(tip);
            /*in password*/
            writeString(password);
            return true;
        }
        #endregion
        #region MessageInterface
        public override int getId()
        {
            return 740201;
        }
        public string getQueue()
        {
            return null;
        }
        public string getServer()
        {
            return null;
        }
        #endregion
        #region Reading and Writing
        /// <summary>
        /// Reads the five fields back in writing()'s order. Nothing here checks price or num, so
        /// zero or negative values pass through unchanged.
        /// </summary>
        protected override bool reading()
        {
            this.goodsid = this.readLong();
            this.price = this.readInt();
            this.num = this.readInt();
            this.tip = this.readByte();
            this.password = this.readString();
            return true;
        }
        #endregion
    }
}
