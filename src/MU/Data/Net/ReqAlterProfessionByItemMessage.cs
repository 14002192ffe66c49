/*
 * Request message carrying an item id and a target job. writing() sends the long itemId and then
 * the int targetJob, reading() takes them in that order, and getId() returns 103227 as the
 * message's numeric id.
 */
namespace MU.Data.Net
{
    /// <summary>职业更改(积圣令)</summary>
    public class ReqAlterProfessionByItemMessage : Message
    {
        private long _itemId;
        /// <summary>积圣令Id</summary>
        public long itemId { get { return _itemId; } set { _itemId = value; } }

        /// <summary>
        /// The existing comment lists job codes 1 to 3, but the field is written as a full int.
        /// </summary>
        private int _targetJob;
        /// <summary>更换职业 1 战士 2 法师 3 道士</summary>
        public int targetJob { get { return _targetJob; } set { _targetJob = value; } }


        public ReqAlterProfessionByItemMessage()
        {
        }

        protected override bool writing()
        {
            writeLong(itemId);
            writeInt(targetJob);
            return true;
        }

        public override int getId()
        {
            return 103227;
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
            itemId = readLong();
            targetJob = readInt();
            return true;
        }
    }
}
