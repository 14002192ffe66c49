/*
 * Single-int message holding a race id under number 733310; its body matches
 * ReqClearRaceNoticeMessage, so only getId tells them apart.
 */
namespace MU.Data.Net
{
	public class ResRaceRingEnabledMessage : Message
	{
		// constants
		// variables
		private int _raceId;
		
		// methods
		public ResRaceRingEnabledMessage()
		{
		}
		
		// properties
		/// <summary>种族</summary>
		public int raceId{ get { return _raceId; } set { _raceId = value; } }
		
		protected override bool writing()
		{
			// The race id is the whole body; reading expects exactly this one int.
			writeInt(raceId);
			return true;
		}
		
		/// <summary>获取协议号。</summary>
		/// <returns>协议号。</returns>
		public override int getId()
		{
			return 733310;
		}
		
		public string getQueue()
		{
			return null;
		}
		public string getServer()
		{
			return null;
		}
		
		protected override bool reading()
		{
			raceId = readInt();
			return true;
		}
	}
}
