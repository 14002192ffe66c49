/*
 * Carries one int reward id as a network message. Writing sends it and reading restores it.
 */
using MU.Data.Net;

namespace MU.Data.Net
{
    public class ReqSevenRewardMessage : Message
    {
        private int _rewardId;

        public ReqSevenRewardMessage() { }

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

        /// <summary>
        /// Returns a fixed identifier. ResSevenRewardMessage carries the same single int under a
        /// different id, so this value is what separates the two.
        /// </summary>
        public override int getId()
        {
            return 738101;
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
            this.rewardId = this.readInt();
            return true;
        }
    }

}
