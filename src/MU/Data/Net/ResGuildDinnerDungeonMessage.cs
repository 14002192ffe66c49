/*
 * Transfers a boolean canGather, two integers moduleId and contributionReward, and a 64-bit
 * expReward, in that order on both the writing and the reading side.
 */
using System;

namespace MU.Data.Net
{
    public class ResGuildDinnerDungeonMessage : Message
    {
        private Boolean _canGather;
        private Int32 _moduleId;
        private Int32 _contributionReward;
        /// <summary>
        /// expReward is the only Int64 field, which is why it alone uses writeLong and readLong.
        /// </summary>
        private Int64 _expReward;

        public ResGuildDinnerDungeonMessage()
        {
        }

        public Boolean canGather
        {
            get { return _canGather; }
            set { _canGather = value; }
        }

        public Int32 moduleId
        {
            get { return _moduleId; }
            set { _moduleId = value; }
        }

        public Int32 contributionReward
        {
            get { return _contributionReward; }
            set { _contributionReward = value; }
        }

        public Int64 expReward
        {
            get { return _expReward; }
            set { _expReward = value; }
        }

        protected override bool writing()
        {
            // The boolean leads the payload; reading takes it first, before any integer.
            this.writeBool(this.canGather);
            this.writeInt(this.moduleId);
            this.writeInt(this.contributionReward);
            this.writeLong(this.expReward);

            return true;
        }

        public override int getId()
        {
            // Returns a fixed id that no other message class in these files shares.
            return 700090;
        }

        public String getQueue()
        {
            return null;
        }

        public String getServer()
        {
            return null;
        }

        protected override bool reading()
        {
            canGather = this.readBool();
            moduleId = this.readInt();
            contributionReward = this.readInt();
            expReward = this.readLong();

            return true;
        }
    }
}
