/*
 * Message whose body is just a list of AuctionInfoBean entries. writing sends a short count and
 * then each entry through writeBean, and reading appends that many beans built by
 * readBean<AuctionInfoBean>(). getId returns 512007.
 */
using System;
using System.Collections.Generic;
namespace MU.Data.Net
{
    public class ResQuryMyItemsMessage : Message
    {
        private List<AuctionInfoBean> _list = new List<AuctionInfoBean>();

        public ResQuryMyItemsMessage() { }
        #region Getter & Setter
          
        public List<AuctionInfoBean> list
        {
            get { return this._list; }
            set { this._list = value; }
        }
        #endregion
        protected override bool  writing()
        {
            writeShort(list.Count);
            for (int i=0;i < list.Count;i++)
            {
                writeBean(list[i]);
            }
            return true;
        }
        public override int getId()
        {
            return 512007;
        }
        /// <summary>
        /// 应答消息队列
        /// </summary>
        /// <returns></returns>
        public string getQueue() { return null; }
        /// <summary>
        /// 本消息应该发往的服务器类型
        /// </summary>
        /// <returns></returns>
        public string getServer() { return null; }
        protected override bool  reading()
        {
            // Entries go into the list created with the object, so a fresh message ends up holding
            // exactly list_size beans; a list already holding items would keep them too.
            int list_size = readShort();
            for (int i=0;i < list_size;i++)
            {
                list.Add(this.readBean<AuctionInfoBean>());
            }
            return true;
        }
    }
}
