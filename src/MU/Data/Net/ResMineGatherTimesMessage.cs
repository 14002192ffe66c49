/*
 * Reports whether mine gathering is open and how many gathers are left. Reading takes a bool then
 * an int, in that order.
 */
namespace MU.Data.Net
{
    /**
     * 采集次数
     **/
	public class ResMineGatherTimesMessage : Message
	{
        private bool _isOpen;
        private int _leftTimes;

        public ResMineGatherTimesMessage()
		{
		}
		
		/** 采集是否开启(true为开启) **/
		public bool isOpen
        {
            get { return _isOpen; }
            set { _isOpen = value; }
        }
		
		/** 采集剩余次数 **/
		public int leftTimes
        {
            get { return _leftTimes; }
            set { _leftTimes = value; }
        }

        protected override bool writing()
        {
            return true;
        }
/**with Getter**/
	    /** @inheritDoc **/
	    public override int getId()
	    {
            return 115207;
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
            // The bool comes first, then the int count. Reading them the other way round would
            // misalign both values.
            isOpen = readBool();
            leftTimes = readInt();
            return true;
        }
        
	}
}
