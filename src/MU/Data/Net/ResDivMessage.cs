/*
 * Carries two long experience values, the stage exp then the level exp, written and read in that
 * order. Its id 137202 sits beside request 137002, which has no body.
 */
namespace MU.Data.Net
{
    /**
     * 拆分模型
     **/
	public class ResDivMessage : Message
	{
        private long _dragonGradeExp;
        private long _dragonExp;

        public ResDivMessage()
		{
		}
		
		/** 龙进阶经验 * */
		public long dragonGradeExp
        {
            get { return _dragonGradeExp; }
            set { _dragonGradeExp = value; }
        }
		
		/** 龙升级经验 * */
		public long dragonExp
        {
            get { return _dragonExp; }
            set { _dragonExp = value; }
        }

        protected override bool writing()
        {
            // Both values are longs, so swapping their order would raise no error. It would
            // silently exchange stage exp and level exp on the other side.
            writeLong(dragonGradeExp);
            writeLong(dragonExp);
            return true;
        }
/**with Getter**/
	    /** @inheritDoc **/
	    public override int getId()
	    {
            return 137202;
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
            dragonGradeExp = readLong();
            dragonExp = readLong();
            return true;
        }
        
	}
}
