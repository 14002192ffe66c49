/*
 * Carries one bool, the cross-server status, as its whole body. It is sent with writeBool and read
 * back with readBool.
 */
namespace MU.Data.Net
{
	public class ResIsCrossStatusMessage : Message
	{
        private bool _status;

        public ResIsCrossStatusMessage()
		{
		}
		
		/** 是否跨服状态(true:为跨服 false:非跨服) **/
		public bool status
        {
            get { return _status; }
            set { _status = value; }
        }

        protected override bool writing()
        {
            // This is the only field, so writing and reading stay symmetric as long as both use
            // the bool calls.
            writeBool(status);
            return true;
        }
/**with Getter**/
	    /** @inheritDoc **/
	    public override int getId()
	    {
            return 117214;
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
            status = readBool();
            return true;
        }
        
	}
}
