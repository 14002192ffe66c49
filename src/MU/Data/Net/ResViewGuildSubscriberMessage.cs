/*
 * Wraps one CrossGuildInfo bean as its whole body. Writing emits it with writeBean, and reading
 * obtains it with readBean.
 */
namespace MU.Data.Net
{
    /**
     * 战盟成员信息
     **/
	public class ResViewGuildSubscriberMessage : Message
	{
        /// <summary>
        /// Null until it is set or read. It is the same bean type the war panel messages send in
        /// lists.
        /// </summary>
        private CrossGuildInfo _record;

        public ResViewGuildSubscriberMessage()
		{
		}
		
		public CrossGuildInfo record
        {
            get { return _record; }
            set { _record = value; }
        }

        protected override bool writing()
        {
            writeBean(record);
            return true;
        }
/**with Getter**/
	    /** @inheritDoc **/
	    public override int getId()
	    {
            return 117208;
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
            record = this.readBean<CrossGuildInfo>();
            return true;
        }
        
	}
}
