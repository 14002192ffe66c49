/*
 * Message with id 740207 whose body is a long item id followed by an int param.
 */
using System.Net.Sockets;
namespace MU.Data.Net
{
    public class ReqMarketingQueryDetailMessage : Message
    {
        private long _itemId;
        /// <summary>
        /// ResMarketingQueryDetailMessage also ends with an int param after its payload. Nothing in
        /// this code copies one value into the other.
        /// </summary>
        private int _param;
        public long itemId
        {
            get
            {
                return _itemId;
            }
            set
            {
                _itemId = value;
            }
        }
        public int param
        {
            get
            {
                return _param;
            }
            set
            {
                _param = value;
            }
        }
        #region Reading and Writing
        /// <summary>
        /// The long comes first and the int second; reading() takes them back in that order.
        /// </summary>
        protected override bool writing()
        {
            /*in itemId*/
            writeLong(itemId);
            /*in param*/
            writeInt(param);
            return true;
        }
        #endregion
        #region MessageInterface
        public override int getId()
        {
            return 740207;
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
        protected override bool reading()
        {
            this.itemId = this.readLong();
            this.param = this.readInt();
            return true;
        }
        #endregion
    }
}
