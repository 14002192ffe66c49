/*
 * Request with a single int race id, written and read as one int and identified by 733104.
 */
namespace MU.Data.Net
{
	public class ReqClearRaceNoticeMessage : Message
	{
		// constants
		// variables
		private int _raceId;
		
		// methods
		public ReqClearRaceNoticeMessage()
		{
		}
		
		// properties
		/// <summary>种族</summary>
		public int raceId{ get { return _raceId; } set { _raceId = value; } }
		
		/// <summary>
		/// A field added here needs the same addition, in the same place, in reading.
		/// </summary>
		protected override bool writing()
		{
			writeInt(raceId);
			return true;
		}
		
		/// <summary>获取协议号。</summary>
		/// <returns>协议号。</returns>
		public override int getId()
		{
			return 733104;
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
