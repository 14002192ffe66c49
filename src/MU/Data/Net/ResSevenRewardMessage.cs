/*
 * Carries one int reward id as a network message, with the same payload as ReqSevenRewardMessage;
 * the value getId returns is what separates the two.
 */
using MU.Data.Net;

namespace MU.Data.Net
{
    public class ResSevenRewardMessage : Message
    {
        private int _rewardId;

        public ResSevenRewardMessage() { }

        public int rewardId
        {
            get { return _rewardId; }
            set { _rewardId = value; }
        }

        protected override bool writing()
        {
            writeInt(this.rewardId);
            return true;
        }

        public override int getId()
        {
            return 738001;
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
        /// Overwrites rewardId with the int read, replacing any earlier value.
        /// </summary>
        protected override bool reading()
        {
            this.rewardId = this.readInt();
            return true;
        }
    }

}
