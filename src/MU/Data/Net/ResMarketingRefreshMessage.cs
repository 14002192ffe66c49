/*
 * Message with id 740010 whose whole body is one nested MarketingSmallBean, written by writeBean
 * and read by readBean.
 */
using System.Net.Sockets;
namespace MU.Data.Net
{
    public class ResMarketingRefreshMessage : Message
    {
        /// <summary>
        /// The body consists of this single bean, so its nine-field layout is the entire message
        /// body.
        /// </summary>
        private MarketingSmallBean _bean;
        public MarketingSmallBean bean
        {
            get
            {
                return _bean;
            }
            set
            {
                _bean = value;
            }
        }
        #region Reading and Writing
        protected override bool writing()
        {
            /*in bean*/
            writeBean(bean);
            return true;
        }
        #endregion
        #region MessageInterface
        public override int getId()
        {
            return 740010;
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
        /// Replaces bean with the result of readBean&lt;MarketingSmallBean&gt;().
        /// </summary>
        protected override bool reading()
        {
            this.bean = this.readBean<MarketingSmallBean>();
            return true;
        }
        #endregion
    }
}
