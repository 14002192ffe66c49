/*
 * Carries the mine activity's base state. It holds a byte side marker, an open flag, the rob count
 * and cap, the rob multiplier, a special boost, and the invade score with its cap. Reading takes a
 * byte, a bool and six ints, in that order.
 */
namespace MU.Data.Net
{
    /**
     * 采矿活动基础信息
     **/
	public class ResMineTaskMessage : Message
	{
        /// <summary>
        /// Reading stores any byte value as it is; nothing here limits it to the two values its
        /// comment names.
        /// </summary>
        private byte _inOut;
        private bool _isOpen;
        private int _leftRobTimes;
        private int _maxRobTimes;
        /// <summary>
        /// These are stored as raw ints, and nothing in this class scales or divides them.
        /// </summary>
        private int _robAddRatio;
        private int _specialRatio;
        private int _invadeScore;
        private int _maxInvade;

        public ResMineTaskMessage()
		{
		}
		
		/** 1为威福，2位犬吉 **/
		public byte inOut
        {
            get { return _inOut; }
            set { _inOut = value; }
        }
		
		/** 活动是否开启(true为开启) **/
		public bool isOpen
        {
            get { return _isOpen; }
            set { _isOpen = value; }
        }
		
		/** 抢夺剩余次数 **/
		public int leftRobTimes
        {
            get { return _leftRobTimes; }
            set { _leftRobTimes = value; }
        }
		
		/** 抢夺总次数 **/
		public int maxRobTimes
        {
            get { return _maxRobTimes; }
            set { _maxRobTimes = value; }
        }
		
		/** 抢夺倍数 **/
		public int robAddRatio
        {
            get { return _robAddRatio; }
            set { _robAddRatio = value; }
        }
		
		/** 专属加速 **/
		public int specialRatio
        {
            get { return _specialRatio; }
            set { _specialRatio = value; }
        }
		
		/** 获得的伐恶积分 **/
		public int invadeScore
        {
            get { return _invadeScore; }
            set { _invadeScore = value; }
        }
		
		/** 伐恶积分上限 **/
		public int maxInvade
        {
            get { return _maxInvade; }
            set { _maxInvade = value; }
        }

        protected override bool writing()
        {
            return true;
        }
/**with Getter**/
	    /** @inheritDoc **/
	    public override int getId()
	    {
            return 115201;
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
            // The six ints after the bool have the same width. A misordered read would swap values
            // silently rather than fail, for example taking robAddRatio as maxRobTimes.
            inOut = readByte();
            isOpen = readBool();
            leftRobTimes = readInt();
            maxRobTimes = readInt();
            robAddRatio = readInt();
            specialRatio = readInt();
            invadeScore = readInt();
            maxInvade = readInt();
            return true;
        }
        
	}
}
