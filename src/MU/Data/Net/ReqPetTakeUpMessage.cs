/*
 * Request message whose body is a list of long ids. writing sends the element count through
 * writeShort and then each id with writeLong; reading reads the count and appends that many ids.
 * getId returns 563203.
 */
using System;
using System.Collections.Generic;
namespace MU.Data.Net
{
    public class ReqPetTakeUpMessage : Message
    {
        /// <summary>
        /// Created empty along with the object, so a new message that is sent without additions
        /// writes a zero count and no ids.
        /// </summary>
        private List<long> _goodsId = new List<long>();

        public ReqPetTakeUpMessage() { }
        #region Getter & Setter
          
        public List<long> goodsId
        {
            get { return this._goodsId; }
            set { this._goodsId = value; }
        }
        #endregion
        protected override bool  writing()
        {
            writeShort(goodsId.Count);
            for (int i=0;i < goodsId.Count;i++)
            {
                writeLong(goodsId[i]);
            }
            return true;
        }
        public override int getId()
        {
            return 563203;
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
            // Ids are appended to the existing list, which a newly built message starts with
            // empty; reading twice into one instance would keep the first batch as well.
            int goodsId_size = readShort();
            for (int i=0;i < goodsId_size;i++)
            {
                goodsId.Add(readLong());
            }
            return true;
        }
    }
}
