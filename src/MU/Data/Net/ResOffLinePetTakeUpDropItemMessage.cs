/*
 * Response listing the goods ids that were picked up, written as a short count followed by that
 * many longs. reading() reads the count and appends each long to goodsIds. getId() returns 700011.
 */
using System;
using System.Collections.Generic;

namespace MU.Data.Net
{
    /// <summary>离线宠物捡起物品返回</summary>
    public class ResOffLinePetTakeUpDropItemMessage : Message
    {
        private List<long> _goodsIds = new List<long>();
        /// <summary>物品Id 捡起成功的物品Id</summary>
        public List<long> goodsIds { get { return _goodsIds; } set { _goodsIds = value; } }


        public ResOffLinePetTakeUpDropItemMessage()
        {
        }

        protected override bool writing()
        {
            // With three ids, the stream holds the short 3 followed by three longs. An empty list
            // writes only a zero count, and reading() then adds nothing.
            writeShort(goodsIds.Count);
            for (int i = 0; i < goodsIds.Count; i++) {
                writeLong(goodsIds[i]);
            }
            return true;
        }

        public override int getId()
        {
            return 700011;
        }

        public string getQueue()
        {
			return null;
        }

        public string getServer()
        {
			return null;
        }

        protected override bool reading()
        {
            {
                int length = readShort();
                for (int i = 0; i < length; i++) {
                    goodsIds.Add(readLong());
                }
            }
            return true;
        }
    }
}
