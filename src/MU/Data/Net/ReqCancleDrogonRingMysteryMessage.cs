/*
 * Request carrying a ring id and a mastery id, both ints written and read in that order, tagged
 * with the fixed number 133001 from getId.
 */
namespace MU.Data.Net
{
	public class ReqCancleDrogonRingMysteryMessage : Message
	{
		// constants
		// variables
		private int _id;
		private int _masteryId;

		// methods
		public ReqCancleDrogonRingMysteryMessage()
		{
		}
		
		// properties
		/// <summary>戒指ID</summary>
		public int id{ get { return _id; } set { _id = value; } }
		/// <summary>取消的真传秘诀ID</summary>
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
			// Differs from the select request (133000) only by this number; the body layout is
			// identical.
			return 133001;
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
			id = readInt();
			masteryId = readInt();
			return true;
		}
	}
}
