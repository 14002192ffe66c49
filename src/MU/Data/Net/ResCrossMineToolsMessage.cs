/*
 * Tells which player used which mine tool and how far a count changed. Reading takes a long player
 * id, an int tool id and an int count, in that order.
 */
namespace MU.Data.Net
{
    /**
     * 跨服采矿工具消息
     **/
	public class ResCrossMineToolsMessage : Message
	{
        private long _playerId;
        private int _toolQid;
        /// <summary>
        /// An int that may be negative, because it holds a change rather than a total.
        /// </summary>
        private int _count;

        public ResCrossMineToolsMessage()
		{
		}
		
		/** 哪个玩家使用工具 **/
		public long playerId
        {
            get { return _playerId; }
            set { _playerId = value; }
        }
		
		/** 道具ID **/
		public int toolQid
        {
            get { return _toolQid; }
            set { _toolQid = value; }
        }
		
		/** 加减次数 **/
		public int count
        {
            get { return _count; }
            set { _count = value; }
        }

        protected override bool writing()
        {
            return true;
        }
/**with Getter**/
	    /** @inheritDoc **/
	    public override int getId()
	    {
            return 115203;
        }
        
        public string getQueue()
        {
            return null;
        }
        
        public string getServer()
        {
            return null;
        }
/**ENDWITH**/

	    protected override bool reading()
	    {
            // The long comes first, then two ints. Since the two ints have the same width,
            // swapping them would not fail but would silently exchange the tool id and the count.
            playerId = readLong();
            toolQid = readInt();
            count = readInt();
            return true;
        }
        
	}
}
