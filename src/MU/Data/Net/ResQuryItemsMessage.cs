/*
 * Message with a list of AuctionInfoBean entries followed by three ints: count, start and end.
 * writing sends a short element count, then each entry through writeBean, then the three ints.
 * reading reads the count, appends that many beans built with readBean<AuctionInfoBean>(), and
 * then reads the ints. getId returns 512005.
 */
using System;
using System.Collections.Generic;
namespace MU.Data.Net
{
    public class ResQuryItemsMessage : Message
    {
        private List<AuctionInfoBean> _list = new List<AuctionInfoBean>();

        /// <summary>
        /// Sent as its own int, separate from the list length; this class sets no relation between
        /// count and list.Count.
        /// </summary>
        private int _count;

        private int _start;

        private int _end;

        public ResQuryItemsMessage() { }
        #region Getter & Setter
          
        public List<AuctionInfoBean> list
        {
            get { return this._list; }
            set { this._list = value; }
        }
        
        public int count
        {
            get { return this._count; }
            set { this._count = value; }
        }
        
        public int start
        {
            get { return this._start; }
            set { this._start = value; }
        }
        
        public int end
        {
            get { return this._end; }
            set { this._end = value; }
        }
        #endregion
        /// <summary>
        /// Example: two entries with count 40, start 0 and end 2 go out as short 2, bean, bean, int
        /// 40, int 0, int 2.
        /// </summary>
        protected override bool  writing()
        {
            writeShort(list.Count);
            for (int i=0;i < list.Count;i++)
            {
                writeBean(list[i]);
            }
            writeInt(count);
            writeInt(start);
            writeInt(end);
            return true;
        }
        public override int getId()
        {
            return 512005;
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
            // The three ints come after the entries, so they can be read only once every bean has
            // been consumed.
            int list_size = readShort();
            for (int i=0;i < list_size;i++)
            {
                list.Add(this.readBean<AuctionInfoBean>());
            }
            count = readInt();
            start = readInt();
            end = readInt();
            return true;
        }
    }
}
