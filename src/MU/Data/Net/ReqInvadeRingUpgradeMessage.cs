/*
 * Request naming one ring by an int id, serialized as a single int and identified by 743002;
 * ResInvadeRingUpgradeMessage also starts with an int ringId and then adds a level and a skill
 * list.
 */
namespace MU.Data.Net
{
	public class ReqInvadeRingUpgradeMessage : Message
	{
		// constants
		// variables
		private int _ringId;
		
		// methods
		public ReqInvadeRingUpgradeMessage()
		{
		}
		
		// properties
		/// <summary>戒指ID</summary>
		public int ringId{ get { return _ringId; } set { _ringId = value; } }
		
		protected override bool writing()
		{
			writeInt(ringId);
			return true;
		}
		
		/// <summary>获取协议号。</summary>
		/// <returns>协议号。</returns>
		public override int getId()
		{
			return 743002;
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
			ringId = readInt();
			return true;
		}
	}
}
