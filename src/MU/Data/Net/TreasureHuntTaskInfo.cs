/*
 * Holds one treasure-hunt task: an Int64 id, an Int32 modelId, three requirement lists, five Int32
 * reward amounts and a list of ItemInfo reward beans. Each list is sent as a writeShort count
 * followed by its elements. The scalar rewards sit between the last requirement list and the item
 * list, so reading must take the five ints after permiseAchieve and before the rewards count.
 * Every list starts empty, and reading appends to it.
 */
using System;
using System.Collections.Generic;
namespace MU.Data.Net
{
    public class TreasureHuntTaskInfo : Bean
    {

        private Int64 _id;
        public Int64 id
        {
            get { return _id; }
            set { _id = value; }
        }
        private Int32 _modelId;
        public Int32 modelId
        {
            get { return _modelId; }
            set { _modelId = value; }
        }
        /// <summary>
        /// The first three lists use the same encoding as MainTaskInfo: TaskAttribute beans for
        /// goods and monsters, and raw Int32 values for achievements.
        /// </summary>
        private List<TaskAttribute> _permiseGoods = new List<TaskAttribute>();
        public List<TaskAttribute> permiseGoods
        {
            get { return _permiseGoods; }
            set { _permiseGoods = value; }
        }
        private List<TaskAttribute> _permiseMonster = new List<TaskAttribute>();
        public List<TaskAttribute> permiseMonster
        {
            get { return _permiseMonster; }
            set { _permiseMonster = value; }
        }
        private List<Int32> _permiseAchieve = new List<Int32>();
        public List<Int32> permiseAchieve
        {
            get { return _permiseAchieve; }
            set { _permiseAchieve = value; }
        }
        /// <summary>
        /// The five reward amounts are plain Int32 fields, each written with writeInt, and none of
        /// them is a list.
        /// </summary>
        private Int32 _rewardsExp;
        public Int32 rewardsExp
        {
            get { return _rewardsExp; }
            set { _rewardsExp = value; }
        }
        private Int32 _rewardsCopper;
        public Int32 rewardsCopper
        {
            get { return _rewardsCopper; }
            set { _rewardsCopper = value; }
        }
        private Int32 _rewardsZQ;
        public Int32 rewardsZQ
        {
            get { return _rewardsZQ; }
            set { _rewardsZQ = value; }
        }
        private Int32 _rewardsSW;
        public Int32 rewardsSW
        {
            get { return _rewardsSW; }
            set { _rewardsSW = value; }
        }
        private Int32 _rewardsBindGold;
        public Int32 rewardsBindGold
        {
            get { return _rewardsBindGold; }
            set { _rewardsBindGold = value; }
        }
        /// <summary>
        /// Item rewards are full ItemInfo beans, so the size of this section depends on ItemInfo's
        /// own layout.
        /// </summary>
        private List<ItemInfo> _rewards = new List<ItemInfo>();
        public List<ItemInfo> rewards
        {
            get { return _rewards; }
            set { _rewards = value; }
        }


        public TreasureHuntTaskInfo()
        {
        }
        protected override bool writing()
        {
            // Layout: id as a long, modelId, three counted lists, five reward ints, then the
            // counted item list. For example, with no requirements and one reward item, the lists
            // emit 0, 0 and 0, then the five ints, then the count 1 and the ItemInfo bean.
            writeLong(id);
            writeInt(modelId);
            writeShort(permiseGoods.Count);
            for (int i = 0; i < permiseGoods.Count; i++)
            {
                writeBean(permiseGoods[i]);
            }
            writeShort(permiseMonster.Count);
            for (int i = 0; i < permiseMonster.Count; i++)
            {
                writeBean(permiseMonster[i]);
            }
            writeShort(permiseAchieve.Count);
            for (int i = 0; i < permiseAchieve.Count; i++)
            {
                writeInt(permiseAchieve[i]);
            }
            writeInt(rewardsExp);
            writeInt(rewardsCopper);
            writeInt(rewardsZQ);
            writeInt(rewardsSW);
            writeInt(rewardsBindGold);
            writeShort(rewards.Count);
            for (int i = 0; i < rewards.Count; i++)
            {
                writeBean(rewards[i]);
            }
            return true;
        }
        protected override bool reading()
        {
            this.id = readLong();
            this.modelId = readInt();
            // Each list is filled through a temporary list and AddRange, so entries already in the
            // instance stay first. A count of zero or less leaves that section unchanged.
            List<TaskAttribute> permiseGoodsTemp = new List<TaskAttribute>();
            int permiseGoodsSize = readShort();
            for (int i = 0; i < permiseGoodsSize; i++)
            {
                var tempbean = this.readBean<TaskAttribute>();
                permiseGoodsTemp.Add(tempbean);
            }
            {
                permiseGoods.AddRange(permiseGoodsTemp);
            }
            List<TaskAttribute> permiseMonsterTemp = new List<TaskAttribute>();
            int permiseMonsterSize = readShort();
            for (int i = 0; i < permiseMonsterSize; i++)
            {
                var tempbean = this.readBean<TaskAttribute>();
                permiseMonsterTemp.Add(tempbean);
            }
            {
                permiseMonster.AddRange(permiseMonsterTemp);
            }
            List<Int32> permiseAchieveTemp = new List<Int32>();
            int permiseAchieveSize = readShort();
            for (int i = 0; i < permiseAchieveSize; i++)
            {
                permiseAchieveTemp.Add(readInt());
            }
            {
                permiseAchieve.AddRange(permiseAchieveTemp);
            }
            // The reward ints must be read here, after permiseAchieve and before the rewards
            // count, to match where writing placed them.
            this.rewardsExp = readInt();
            this.rewardsCopper = readInt();
            this.rewardsZQ = readInt();
            this.rewardsSW = readInt();
            this.rewardsBindGold = readInt();
            // Last section: readBean<ItemInfo> decodes each reward item in turn.
            List<ItemInfo> rewardsTemp = new List<ItemInfo>();
            int rewardsSize = readShort();
            for (int i = 0; i < rewardsSize; i++)
            {
                var tempbean = this.readBean<ItemInfo>();
                rewardsTemp.Add(tempbean);
            }
            {
                rewards.AddRange(rewardsTemp);
            }
            return true;
        }



    }
}
