/*
 * Message with id 740009 that carries a count-prefixed list of MarketingPreviewBeforePutupBean
 * records followed by an int lastDealPrice. The wire order puts the list first, although
 * lastDealPrice is declared first. reading() appends the decoded records and then reads the
 * trailing int.
 */
using System;
using System.Net.Sockets;
using System.Collections.Generic;
namespace MU.Data.Net
{
    public class ResMarketingShowItemBeforePutupMessage : Message
    {
        private int _lastDealPrice;
        private List<MarketingPreviewBeforePutupBean> _list = new List<MarketingPreviewBeforePutupBean>();
        public List<MarketingPreviewBeforePutupBean> list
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
        public int lastDealPrice
        {
            get
            {
                return _lastDealPrice;
            }
            set
            {
                _lastDealPrice = value;
            }
        }
        #region Reading and Writing
        protected override bool writing()
        {
            // The list size is written as a short from list.Count. The beans follow, and
            // lastDealPrice comes after the last one.
            writeShort(list.Count);
            for (int i = 0; i < list.Count; i++)
            {
                writeBean(list[i]);
            }
            /*in lastDealPrice*/
            writeInt(lastDealPrice);
            return true;
        }
        #endregion
        #region MessageInterface
        public override int getId()
        {
            return 740009;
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
        /// lastDealPrice can only be read after every list entry has been consumed. With a size of
        /// 0 it is read directly after the prefix.
        /// </summary>
        protected override bool reading()
        {
            int list_size = readShort();
            for (int i = 0; i < list_size; i++)
            {
                list.Add(this.readBean<MarketingPreviewBeforePutupBean>());
            }
            this.lastDealPrice = this.readInt();
            return true;
        }
        #endregion
    }
}
