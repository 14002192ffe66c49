/*
 * Message with id 740206 whose whole body is one long goods id, written by writing() and read back
 * by reading().
 */
using System.Net.Sockets;
namespace MU.Data.Net
{
    public class ReqMarketingShowItemMessage : Message
    {
        /// <summary>
        /// The sole field, so the body is exactly one long.
        /// </summary>
        private long _goodsid;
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
        #region Reading and Writing
        /// <summary>
        /// Writes only goodsid; reading() consumes the same single long.
        /// </summary>
        protected override bool writing()
        {
            /*in goodsid*/
            writeLong(goodsid);
            return true;
        }
        #endregion
        #region MessageInterface
        public override int getId()
        {
            return 740206;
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
            this.goodsid = this.readLong();
            return true;
        }
        #endregion
    }
}
