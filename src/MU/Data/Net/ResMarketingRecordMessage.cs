/*
 * Message with id 740008 whose body is a count-prefixed list of MarketingSingleLogInfoBean
 * records. writing() sends the size as a short and then each record. reading() appends that many
 * records decoded by readBean.
 */
using System;
using System.Net.Sockets;
using System.Collections.Generic;
namespace MU.Data.Net
{
    public class ResMarketingRecordMessage : Message
    {
        /// <summary>
        /// Typed as MarketingSingleLogInfoBean, so each entry is decoded with the tax/diamond
        /// layout rather than the pricegold/priceyuanbao one.
        /// </summary>
        private List<MarketingSingleLogInfoBean> _list = new List<MarketingSingleLogInfoBean>();
        public List<MarketingSingleLogInfoBean> list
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
            return 740008;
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
        /// Reads the size prefix, then appends that many records. Existing entries are kept in
        /// front of them.
        /// </summary>
        protected override bool reading()
        {
            int list_size = readShort();
            for (int i = 0; i < list_size; i++)
            {
                list.Add(this.readBean<MarketingSingleLogInfoBean>());
            }
            return true;
        }
        #endregion
    }
}
