/*
 * Carries two ints, a reward id and an index, as a message body. writing emits rewardId and then
 * index, and reading assigns them back in the same sequence. getId returns the constant that tags
 * this message, and getQueue and getServer return null.
 */
namespace MU.Data.Net
{
    public class ReqActivityTreasureRewardMessage : Message
    {
        // ---------------------------------------
        private int _rewardId;
        private int _index;

        //----------------------------------------
        public ReqActivityTreasureRewardMessage()
        {

        }

        public int rewardId
        {
            get { return _rewardId; }
            set { _rewardId = value; }
        }

        public int index
        {
            get { return _index; }
            set { _index = value; }
        }

        //------------------------------------------
        protected override bool writing()
        {
            // Both values are ints of the same width, so reading can only tell them apart by
            // order. Swapping either pair of calls would silently exchange rewardId and index.
            writeInt(rewardId);
            writeInt(index);
            return true;
        }

        public override int getId()
        {	//700225
            return 700225;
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
            rewardId = readInt();
            index = readInt();
            return true;
        }
    }
}
