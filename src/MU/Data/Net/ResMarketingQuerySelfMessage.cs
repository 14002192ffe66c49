/*
 * Message with id 740005 whose body is only a count-prefixed list of MarketingSmallBean entries.
 * writing() sends the size as a short and then each bean. reading() appends that many decoded
 * beans.
 */
using System;
using System.Net.Sockets;
using System.Collections.Generic;
namespace MU.Data.Net
{
    public class ResMarketingQuerySelfMessage : Message
    {
        /// <summary>
        /// Starts empty so decoding can append directly. Setting it to null would break both
        /// writing() and reading().
        /// </summary>
        private List<MarketingSmallBean> _list = new List<MarketingSmallBean>();
        public List<MarketingSmallBean> list
        {
            get
            {
                return _list;
            }
            set
            {
                _list = value;
            }
        }
        #region Reading and Writing
        protected override bool writing()
        {
            /*in list*/
            writeShort(list.Count);
            for (int i = 0; i < list.Count; i++)
            {
                writeBean(list[i]);
            }
            return true;
        }
        #endregion
        #region MessageInterface
        public override int getId()
        {
            return 740005;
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
        /// A size of 0 leaves the list unchanged. Otherwise each bean is decoded with
        /// readBean&lt;MarketingSmallBean&gt;() and added in order.
        /// </summary>
        protected override bool reading()
        {
            int list_size = readShort();
            for (int i = 0; i < list_size; i++)
            {
                list.Add(this.readBean<MarketingSmallBean>());
            }
            return true;
        }
        #endregion
    }
}
