/*
 * Request that sets which dragon is shown. Its body is a single int dragon id, written and read in
 * the same position, with no other fields.
 */
namespace MU.Data.Net
{
    /**
     * 切换龙形象
     **/
	public class ReqChangeShowMessage : Message
	{
        private int _dragonId;

        public ReqChangeShowMessage()
		{
		}
		
		/** 龙形象 0未显示 id显示 **/
		public int dragonId
        {
            get { return _dragonId; }
            set { _dragonId = value; }
        }

        protected override bool writing()
        {
            writeInt(dragonId);
            return true;
        }
/**with Getter**/
	    /** @inheritDoc **/
	    public override int getId()
	    {
            // The other dragon requests here use ids 137001 to 137004.
            return 137005;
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
