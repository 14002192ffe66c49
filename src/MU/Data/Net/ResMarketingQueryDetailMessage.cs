/*
 * Message with id 740007 that carries a nested MarketingCellInfoBean followed by an int param. The
 * bean is encoded first with writeBean and decoded first with readBean<MarketingCellInfoBean>().
 */
using System.Net.Sockets;
namespace MU.Data.Net
{
    public class ResMarketingQueryDetailMessage : Message
    {
        /// <summary>
        /// Comes before param on the wire, so param is found only after the bean has been fully
        /// decoded.
        /// </summary>
        private MarketingCellInfoBean _detail;
        private int _param;
        public MarketingCellInfoBean detail
        {
            get
            {
                return _detail;
            }
            set
            {
                _detail = value;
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
        /// Bean first, then the int. reading() relies on this order.
        /// </summary>
        protected override bool writing()
        {
            /*in detail*/
            writeBean(detail);
            /*in param*/
            writeInt(param);
            return true;
        }
        #endregion
        #region MessageInterface
        public override int getId()
        {
            return 740007;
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
        /// detail is replaced by the result of readBean rather than filled in place, and param is
        /// read after it.
        /// </summary>
        protected override bool reading()
        {
            this.detail = this.readBean<MarketingCellInfoBean>();
            this.param = this.readInt();
            return true;
        }
        #endregion
    }
}
