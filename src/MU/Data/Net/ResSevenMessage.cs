/*
 * Carries a day number and a list of int rewards as a network message: the day first, then a short
 * count and one int per reward.
 */
using System;
using System.Collections.Generic;
using MU.Data.Net;

namespace MU.Data.Net
{
    public class ResSevenMessage : Message
    {
        private int _day;
        private List<int> _rewards = new List<int>();

        public ResSevenMessage() { }

        public int day
        {
            get { return _day; }
            set { _day = value; }
        }

        public List<int> rewards
        {
            get { return _rewards; }
            set { _rewards = value; }
        }

        protected override bool writing()
        {
            writeInt(this.day);
            // For day 3 with rewards [10, 20] this writes 3, then count 2, then 10 and 20; an
            // empty list sends only the count 0.
            writeShort(this.rewards.Count);
            for (int i = 0; i < this.rewards.Count; i++)
            {
                this.writeInt(this.rewards[i]);
            }
            return true;
        }

        public override int getId()
        {
            return 738002;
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
            this.day = this.readInt();
            int len_rewards = this.readShort();
            for (int i = 0; i < len_rewards; i++)
            {
                // Appends to the existing list, which starts empty.
                this.rewards.Add(this.readInt());
            }
            return true;
        }
    }

}
