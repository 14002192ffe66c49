/*
 * Bodiless request for a level-up. It has no fields, so writing and reading touch no bytes and the
 * id 137003 is all it carries.
 */
namespace MU.Data.Net
{
    /**
     * 升级
     **/
	public class ReqUpLevelMessage : Message
	{

        public ReqUpLevelMessage()
		{
		}

        protected override bool writing()
        {
            // Nothing is written; unlike the stage request, this one names no dragon.
            return true;
        }
/**with Getter**/
	    /** @inheritDoc **/
	    public override int getId()
	    {
            return 137003;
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
