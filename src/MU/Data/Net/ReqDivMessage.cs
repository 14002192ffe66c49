/*
 * Request with no body. Writing and reading move no bytes, so the id 137002 is all it carries.
 */
namespace MU.Data.Net
{
    /**
     * 拆分模型
     **/
	public class ReqDivMessage : Message
	{

        public ReqDivMessage()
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
            // This id shares the 137xxx range with the other dragon requests shown here.
            return 137002;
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
