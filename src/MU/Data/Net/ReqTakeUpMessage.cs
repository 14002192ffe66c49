/*
 * Request message whose body is a list of long ids. writing sends the count via writeShort and
 * then each id via writeLong, reading appends that many ids, and getId returns 104211.
 */
using System;
using System.Collections.Generic;
namespace MU.Data.Net
{
    public class ReqTakeUpMessage : Message
    {
        private List<long> _goodsId = new List<long>();

        public ReqTakeUpMessage() { }
        #region Getter & Setter
          
        public List<long> goodsId
        {
            get { return this._goodsId; }
            set { this._goodsId = value; }
        }
        #endregion
        protected override bool  writing()
        {
            // Example: ids [11, 12] go out as count 2, then long 11 and long 12; an empty list
            // sends only the count 0.
            writeShort(goodsId.Count);
            for (int i=0;i < goodsId.Count;i++)
            {
                writeLong(goodsId[i]);
            }
            return true;
        }
        public override int getId()
        {
            return 104211;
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
            // Ids are added to the list the object was created with, so a fresh instance ends up
            // holding exactly goodsId_size entries.
            int goodsId_size = readShort();
            for (int i=0;i < goodsId_size;i++)
            {
                goodsId.Add(readLong());
            }
            return true;
        }
    }
}
