/*
 * Carries a world level, an overTime long, a key and a floor value, a list of TreasureCondition
 * beans and a list of reward ints, all serialized through the base Message helpers. The four
 * scalars go first in fixed order, then each list as a short count followed by its entries.
 * reading mirrors writing step by step and appends list entries to the existing collections.
 */
using System.Collections.Generic;
using System;
namespace MU.Data.Net
{
    public class ResActivityTreasureMessage : Message 
    {
        private int _worldLevel;

        private long _overTime;

        private int _treasureKey;

        private int _treasureFloor;

        /// <summary>
        /// Both lists start empty, so a new instance can be written immediately, giving two zero
        /// counts after the scalars.
        /// </summary>
        private List<TreasureCondition> _conditions = new List<TreasureCondition>();

        private List<int> _rewards = new List<int>();

        /// <summary>
        /// 构造函数
        /// </summary>
        public ResActivityTreasureMessage()
        {
        }

        public int worldLevel
        {
            get { return _worldLevel; }
            set
            {
                _worldLevel = value;
            }
        }

        public long overTime
        {
            get { return _overTime; }
            set
            {
                _overTime = value;
            }
        }

        public int treasureKey
        {
            get { return _treasureKey; }
            set
            {
                _treasureKey = value;
            }
        }

        public int treasureFloor
        {
            get { return _treasureFloor; }
            set
            {
                _treasureFloor = value;
            }
        }

        public List<TreasureCondition> conditions
        {
            get { return _conditions; }
            set
            {
                _conditions = value;
            }
        }

        public List<int> rewards
        {
            get { return _rewards; }
            set
            {
                _rewards = value;
            }
        }

        protected override bool writing()
        {
            this.writeInt(this.worldLevel);
            // overTime is a long, so it occupies a long slot between the two leading ints, and
            // reading uses readLong at the same position.
            this.writeLong(this.overTime);
            this.writeInt(this.treasureKey);
            this.writeInt(this.treasureFloor);
            // For example, two conditions and three rewards produce count 2, two beans, count 3
            // and three ints. The condition block always comes before the reward block.
            this.writeShort(this.conditions.Count);
            for (int idx78=0;idx78<this.conditions.Count;idx78++)
            {
                this.writeBean(this.conditions[idx78]);
            }
            this.writeShort(this.rewards.Count);
            for (int idx79=0;idx79<this.rewards.Count;idx79++)
            {
                this.writeInt(this.rewards[idx79]);
            }

            return true;
        }

        public override int getId()
        {
            return 700224;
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
            this.worldLevel = this.readInt();
            this.overTime = this.readLong();
            this.treasureKey = this.readInt();
            this.treasureFloor = this.readInt();
            // The count read here bounds the loop. A count of zero leaves conditions unchanged and
            // moves straight on to the rewards count.
            int idx80 = this.readShort();
            for (int idx81 = 0; idx81<idx80; idx81++)
            {
                this.conditions.Add(this.readBean<TreasureCondition>());
            }
            int idx82 = this.readShort();
            for (int idx83 = 0; idx83<idx82; idx83++)
            {
                this.rewards.Add(this.readInt());
            }

            return true;
        }
    }

}
