/*
 * Bodiless message with id 137205. Writing and reading move no bytes, so its arrival alone carries
 * the signal.
 */
namespace MU.Data.Net
{
	public class ResDradgonRedPointMessage : Message
	{

        public ResDradgonRedPointMessage()
		{
		}

        protected override bool writing()
        {
            // Empty payload: there are no fields to serialize.
            return true;
        }
/**with Getter**/
	    /** @inheritDoc **/
	    public override int getId()
	    {
            return 137205;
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
