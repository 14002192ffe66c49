/*
 * Reports a successful gather in the cross-server mine. Reading takes one long, the npc id, and
 * nothing else.
 */
namespace MU.Data.Net
{
    /**
     * 跨服采集成功消息
     **/
	public class ResCrossMineGatherSuccMessage : Message
	{
        private long _npcId;

        public ResCrossMineGatherSuccMessage()
		{
		}

        protected override bool writing()
        {
            return true;
        }
		
		/// <summary>
		/// Filled only by reading, and no other field follows it in the body.
		/// </summary>
		public long npcId
        {
            get { return _npcId; }
            set { _npcId = value; }
        }
/**with Getter**/
	    /** @inheritDoc **/
	    public override int getId()
	    {
            return 115202;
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
            npcId = readLong();
            return true;
        }
        
	}
}
