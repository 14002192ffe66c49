/*
 * Carries the outcome of one lottery draw: a draw kind, an item id, an item count and a luck
 * value, all as ints. writing sends them in declaration order and reading restores them in the
 * same order. getId returns the message constant, and getQueue and getServer return null.
 */
namespace MU.Data.Net
{
    public class ResActivityDiamondLotteryMessage : Message
    {
        // ---------------------------------------
        private int _lotteryid;
        private int _itemId;
        private int _itemNum;
        private int _luck;

        //----------------------------------------
        public ResActivityDiamondLotteryMessage()
        {

        }

        /// <summary>
        /// 1:单抽；2：10连抽
        /// </summary>
        public int lotteryid
        {
            get { return _lotteryid; }
            set { _lotteryid = value; }
        }

        /// <summary>
        /// -1=没有物品
        /// </summary>
        public int itemId
        {
            get { return _itemId; }
            set { _itemId = value; }
        }

        public int itemNum
        {
            get { return _itemNum; }
            set { _itemNum = value; }
        }

        public int luck
        {
            get { return _luck; }
            set { _luck = value; }
        }

        //------------------------------------------
        protected override bool writing()
        {
            // All four fields are ints of the same width, so reading relies on order alone.
            // Swapping two of these calls without the same swap in reading would silently exchange
            // the two values.
            writeInt(lotteryid);
            writeInt(itemId);
            writeInt(itemNum);
            writeInt(luck);
            return true;
        }

        public override int getId()
        {	//700135
            return 700135;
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
            lotteryid = readInt();
            itemId = readInt();
            // itemNum is read as it comes. Nothing here ties it to the itemId read just before.
            itemNum = readInt();
            luck = readInt();
            return true;
        }
    }
}
