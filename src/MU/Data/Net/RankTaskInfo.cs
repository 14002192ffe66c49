/*
 * Carries a rank-task model id and a list of RankTaskAttribute beans. writing emits modelId, then
 * the list count through writeShort, then each bean in order. reading consumes the same sequence
 * and rebuilds the list from it.
 */
using System;
using System.Collections.Generic;
namespace MU.Data.Net
{
    public class RankTaskInfo : Bean
    {

        private Int32 _modelId;
        public Int32 modelId
        {
            get { return _modelId; }
            set { _modelId = value; }
        }
        private List<RankTaskAttribute> _permiseGoods = new List<RankTaskAttribute>();
        public List<RankTaskAttribute> permiseGoods
        {
            get { return _permiseGoods; }
            set { _permiseGoods = value; }
        }


        public RankTaskInfo()
        {
        }
        protected override bool writing()
        {
            writeInt(modelId);
            writeShort(permiseGoods.Count);
            for (int i = 0; i < permiseGoods.Count; i++)
            {
                writeBean(permiseGoods[i]);
            }
            return true;
        }
        protected override bool reading()
        {
            this.modelId = readInt();
            // Beans are collected in a temporary list and appended with AddRange, so any entries
            // already in permiseGoods stay in front. A count of zero or less adds nothing.
            List<RankTaskAttribute> permiseGoodsTemp = new List<RankTaskAttribute>();
            int permiseGoodsSize = readShort();
            for (int i = 0; i < permiseGoodsSize; i++)
            {
                var tempbean = this.readBean<RankTaskAttribute>();
                permiseGoodsTemp.Add(tempbean);
            }
            {
                permiseGoods.AddRange(permiseGoodsTemp);
            }
            return true;
        }



    }
}
