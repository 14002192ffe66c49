/*
 * Message with no payload, id 101141. Its writing and reading move no bytes, so its arrival is the
 * whole signal.
 */
namespace MU.Data.Net
{
    /**
     * boss死亡归属者消失
     **/
	public class ResBossDropOwnerDisappearMessage : Message
	{

        public ResBossDropOwnerDisappearMessage()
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
            // This id lies outside the 137xxx, 115xxx, 117xxx and 810xxx ranges used by the other
            // messages shown here.
            return 101141;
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
