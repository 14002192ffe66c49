/*
 * Tells which dragon a given player shows. The body is a long player id then an int dragon id,
 * written and read in that order.
 */
namespace MU.Data.Net
{
	public class ResDragonShowMessage : Message
	{
        private long _playerId;
        /// <summary>
        /// This is the same int id as the one ReqChangeShowMessage sends. Here it is paired with a
        /// player id, so each message names whose display changed.
        /// </summary>
        private int _dragonId;

        public ResDragonShowMessage()
		{
		}
		
		/** 玩家id * */
		public long playerId
        {
            get { return _playerId; }
            set { _playerId = value; }
        }
		
		/** 龙信息 0取消，其它显示 * */
		public int dragonId
        {
            get { return _dragonId; }
            set { _dragonId = value; }
        }

        protected override bool writing()
        {
            // The long comes before the int; reversing the order would misalign both fields on
            // reading.
            writeLong(playerId);
            writeInt(dragonId);
            return true;
        }
/**with Getter**/
	    /** @inheritDoc **/
	    public override int getId()
	    {
            return 137206;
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
            playerId = readLong();
            dragonId = readInt();
            return true;
        }
        
	}
}
