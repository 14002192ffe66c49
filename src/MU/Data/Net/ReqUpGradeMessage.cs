/*
 * Request that names one dragon to advance a stage. The body is a single int dragon id, written
 * and read in the same place.
 */
namespace MU.Data.Net
{
    /**
     * 升阶
     **/
	public class ReqUpGradeMessage : Message
	{
        private int _dragonId;

        public ReqUpGradeMessage()
		{
		}
		
		/** 龙id **/
		public int dragonId
        {
            get { return _dragonId; }
            set { _dragonId = value; }
        }

        protected override bool writing()
        {
            // This is the only field, so reading must take exactly one int back for the layouts to
            // match.
            writeInt(dragonId);
            return true;
        }
/**with Getter**/
	    /** @inheritDoc **/
	    public override int getId()
	    {
            return 137004;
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
            dragonId = readInt();
            return true;
        }
        
	}
}
