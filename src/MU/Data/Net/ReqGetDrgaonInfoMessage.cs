/*
 * Bodiless request for dragon info. Writing and reading move no bytes, so the id 137001 alone
 * identifies it.
 */
namespace MU.Data.Net
{
    /**
     * 获取龙信息
     **/
	public class ReqGetDrgaonInfoMessage : Message
	{

        public ReqGetDrgaonInfoMessage()
		{
		}

        protected override bool writing()
        {
            // Nothing is written, because an empty payload is the whole body.
            return true;
        }
/**with Getter**/
	    /** @inheritDoc **/
	    public override int getId()
	    {
            return 137001;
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
