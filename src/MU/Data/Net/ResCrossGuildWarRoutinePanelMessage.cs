/*
 * Carries the base state of the war: a long begin time and a byte reward flag with three values,
 * written and read in that order.
 */
namespace MU.Data.Net
{
    /**
     * 砍杀令基础返回
     **/
	public class ResCrossGuildWarRoutinePanelMessage : Message
	{
        /// <summary>
        /// Kept as a raw long; nothing in this class converts it to a date or time.
        /// </summary>
        private long _beginTime;
        private byte _hasReward;

        public ResCrossGuildWarRoutinePanelMessage()
		{
		}
		
		/** 本周开始时间周一8:00:00 **/
		public long beginTime
        {
            get { return _beginTime; }
            set { _beginTime = value; }
        }
		
		/** 0：不可领取口令箱
1：可领取
2：已领取 **/
		public byte hasReward
        {
            get { return _hasReward; }
            set { _hasReward = value; }
        }

        protected override bool writing()
        {
            // The long goes first, then the byte, and reading takes them back in the same order.
            // Swapping the two would misread both.
            writeLong(beginTime);
            writeByte(hasReward);
            return true;
        }
/**with Getter**/
	    /** @inheritDoc **/
	    public override int getId()
	    {
            return 117200;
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
            beginTime = readLong();
            hasReward = readByte();
            return true;
        }
        
	}
}
