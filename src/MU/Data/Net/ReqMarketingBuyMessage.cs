/*
 * Message with id 740202 that carries a goods id, a tip byte, a quantity and a password string.
 * writing() and reading() use the same order: long, byte, short, string.
 */
using System.Net.Sockets;
namespace MU.Data.Net
{
    public class ReqMarketingBuyMessage : Message
    {
        private long _goodsid;
        private byte _tip;
        /// <summary>
        /// Held as an int but written with writeShort and read with readShort, so the quantity must
        /// fit in a short. In ReqMarketingPutUpMessage, num is sent as a full int instead.
        /// </summary>
        private int _num;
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
        /// tip sits between goodsid and num here. In ReqMarketingPutUpMessage it comes after price
        /// and num, so the two layouts cannot be swapped.
        /// </summary>
        protected override bool writing()
        {
            /*in goodsid*/
            writeLong(goodsid);
            /*in tip*/
            writeByte(tip);
            /*in num*/
            writeShort(num);
            /*in password*/
            writeString(password);
            return true;
        }
        #endregion
        #region MessageInterface
        public override int getId()
        {
            return 740202;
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
        /// Decodes in writing()'s order; the short read for num widens into the int property.
        /// </summary>
        protected override bool reading()
        {
            this.goodsid = this.readLong();
            this.tip = this.readByte();
            this.num = this.readShort();
            this.password = this.readString();
            return true;
        }
        #endregion
    }
}
