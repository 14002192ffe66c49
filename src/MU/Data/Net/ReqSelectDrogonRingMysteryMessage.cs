/*
 * Request with an int ring id then an int mastery id, identified by 133000.
 */
namespace MU.Data.Net
{
	public class ReqSelectDrogonRingMysteryMessage : Message
	{
		// constants
		// variables
		private int _id;
		private int _masteryId;
		
		// methods
		public ReqSelectDrogonRingMysteryMessage()
		{
		}
		
		// properties
		/// <summary>戒指ID</summary>
		public int id{ get { return _id; } set { _id = value; } }
		/// <summary>设置的真传秘诀ID</summary>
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
			// Same two-int layout as the cancel request, which uses 133001, so this number is the
			// only thing separating them.
			return 133000;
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
