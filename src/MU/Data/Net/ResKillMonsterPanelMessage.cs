/*
 * Carries an activity id, a current and a total value, and four integer lists: rewardTypes,
 * rewardRequire, avaliable and received. writing emits the three ints, then each list as a short
 * count followed by its ints; reading mirrors that and appends into the existing lists. The lists
 * are independent blocks with their own counts, so nothing in this code forces them to have equal
 * lengths.
 */
using System.Collections.Generic;
using System;
namespace MU.Data.Net
{
    public class ResKillMonsterPanelMessage : Message 
    {
        private int _activityId;

        private int _curValue;

        private int _totalValue;

        /// <summary>
        /// All four lists start empty, so a new instance writes three ints followed by four zero
        /// counts.
        /// </summary>
        private List<int> _rewardTypes = new List<int>();

        private List<int> _rewardRequire = new List<int>();

        private List<int> _avaliable = new List<int>();

        private List<int> _received = new List<int>();

        /// <summary>
        /// 构造函数
        /// </summary>
        public ResKillMonsterPanelMessage()
        {
        }

        public int activityId
        {
            get { return _activityId; }
            set
            {
                _activityId = value;
            }
        }

        public int curValue
        {
            get { return _curValue; }
            set
            {
                _curValue = value;
            }
        }

        public int totalValue
        {
            get { return _totalValue; }
            set
            {
                _totalValue = value;
            }
        }

        public List<int> rewardTypes
        {
            get { return _rewardTypes; }
            set
            {
                _rewardTypes = value;
            }
        }

        public List<int> rewardRequire
        {
            get { return _rewardRequire; }
            set
            {
                _rewardRequire = value;
            }
        }

        public List<int> avaliable
        {
            get { return _avaliable; }
            set
            {
                _avaliable = value;
            }
        }

        public List<int> received
        {
            get { return _received; }
            set
            {
                _received = value;
            }
        }

        protected override bool writing()
        {
            this.writeInt(this.activityId);
            this.writeInt(this.curValue);
            this.writeInt(this.totalValue);
            // For example, rewardTypes [1, 2], rewardRequire [10, 20], avaliable [1] and received
            // [] produce 2, 1, 2, then 2, 10, 20, then 1, 1, then 0.
            this.writeShort(this.rewardTypes.Count);
            for (int idx258=0;idx258<this.rewardTypes.Count;idx258++)
            {
                this.writeInt(this.rewardTypes[idx258]);
            }
            this.writeShort(this.rewardRequire.Count);
            for (int idx259=0;idx259<this.rewardRequire.Count;idx259++)
            {
                this.writeInt(this.rewardRequire[idx259]);
            }
            // avaliable and received are written after the other two lists, so on read their
            // counts are only reached once every earlier entry has been consumed.
            this.writeShort(this.avaliable.Count);
            for (int idx260=0;idx260<this.avaliable.Count;idx260++)
            {
                this.writeInt(this.avaliable[idx260]);
            }
            this.writeShort(this.received.Count);
            for (int idx261=0;idx261<this.received.Count;idx261++)
            {
                this.writeInt(this.received[idx261]);
            }

            return true;
        }

        /// <summary>
        /// Returns the same constant id for all instances.
        /// </summary>
        public override int getId()
        {
            return 700140;
        }

        public string getQueue()
        {
            return null;
        }

        public string getServer()
        {
            return null;
        }

        /// <summary>
        /// Appends into the lists, so it must run on an instance whose lists are still empty. A
        /// reused instance would keep its old entries ahead of the new ones.
        /// </summary>
        protected override bool reading()
        {
            this.activityId = this.readInt();
            this.curValue = this.readInt();
            this.totalValue = this.readInt();
            // Each count is read immediately before its own entries. A count of zero skips the
            // loop, and the next readShort takes the following list's count.
            int idx262 = this.readShort();
            for (int idx263 = 0; idx263<idx262; idx263++)
            {
                this.rewardTypes.Add(this.readInt());
            }
            int idx264 = this.readShort();
            for (int idx265 = 0; idx265<idx264; idx265++)
            {
                this.rewardRequire.Add(this.readInt());
            }
            int idx266 = this.readShort();
            for (int idx267 = 0; idx267<idx266; idx267++)
            {
                this.avaliable.Add(this.readInt());
            }
            int idx268 = this.readShort();
            for (int idx269 = 0; idx269<idx268; idx269++)
            {
                this.received.Add(this.readInt());
            }

            return true;
        }
    }

}
