/*
 * Bodiless message, id 810019. Writing and reading move no bytes, so only its arrival is
 * signalled.
 */
namespace MU.Data.Net
{
    /**
     * 跨服消息
     **/
	public class ResInvadeStatusMessage : Message
	{

        public ResInvadeStatusMessage()
		{
		}

        protected override bool writing()
        {
            return true;
        }
/**with Getter**/
	    /** @inheritDoc **/
	    public override int getId()
	    {
            // This id sits next to 810016 and 810018, the other 810xxx ids shown here.
            return 810019;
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
            return true;
        }
        
	}
}
