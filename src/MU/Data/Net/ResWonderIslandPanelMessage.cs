/*
 * Carries a single int as its whole body, written and read with the int calls.
 */
namespace MU.Data.Net
{
	/**
     * 奇迹之岛界面返回
     **/
	public class ResWonderIslandPanelMessage : Message
	{
        private int _maxLayer;

        public ResWonderIslandPanelMessage()
		{
		}
		
		/** 通过最大关卡数 **/
		public int maxLayer
        {
            get { return _maxLayer; }
            set { _maxLayer = value; }
        }

        protected override bool writing()
        {
            // This is the only field, so the body is exactly one int. Adding a field means adding
            // it to both methods in the same place.
            writeInt(maxLayer);
            return true;
        }
/**with Getter**/
	    /** @inheritDoc **/
	    public override int getId()
	    {
            return 135203;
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
            maxLayer = readInt();
            return true;
        }
        
	}
}
