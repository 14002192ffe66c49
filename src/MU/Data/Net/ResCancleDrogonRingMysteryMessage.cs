/*
 * Message of an int ring id and an int mastery id under number 133201; its body has the same
 * layout as the 133001 request, so only getId separates them.
 */
namespace MU.Data.Net
{
	public class ResCancleDrogonRingMysteryMessage : Message
	{
		// constants
		// variables
		private int _id;
		private int _masteryId;

		// methods
		public ResCancleDrogonRingMysteryMessage()
		{
		}
		
		// properties
		/// <summary>戒指ID</summary>
		public int id{ get { return _id; } set { _id = value; } }
		public int masteryId{ get { return _masteryId; } set { _masteryId = value; } }
		
		protected override bool writing()
		{
			writeInt(id);
			writeInt(masteryId);
			return true;
		}
		
		/// <summary>获取协议号。</summary>
		/// <returns>协议号。</returns>
		public override int getId()
		{
			return 133201;
		}
		
		public string getQueue()
		{
			return null;
		}
		public string getServer()
		{
			return null;
		}
		
		/// <summary>
		/// Reads id before masteryId, matching writing.
		/// </summary>
		protected override bool reading()
		{
			id = readInt();
			masteryId = readInt();
			return true;
		}
	}
}
