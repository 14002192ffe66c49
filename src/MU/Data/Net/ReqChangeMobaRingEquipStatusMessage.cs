//包描述：武器大师戒指

namespace MU.Data.Net
{
	public class ReqChangeMobaRingEquipStatusMessage : Message
	{
		// constants
		// variables
		private int _id;
		private bool _equipped;
		
		// methods
		public ReqChangeMobaRingEquipStatusMessage()
		{
		}
		
		// properties
		/// <summary>戒指ID</summary>
		public int id{ get { return _id; } set { _id = value; } }
		/// <summary>　装备状态（已装备，在装备中显示使用背包中魂戒，不消耗魂戒）</summary>
		public bool equipped{ get { return _equipped; } set { _equipped = value; } }
		
		/// <summary>
		/// Body is an int ring id followed by one bool, the same layout as
		/// ReqChangeRingEquipStatusMessage; the two are told apart only by 139004 from getId.
		/// </summary>
		protected override bool writing()
		{
			writeInt(id);
			writeBool(equipped);
			return true;
		}
		
		/// <summary>获取协议号。</summary>
		/// <returns>协议号。</returns>
		public override int getId()
		{
			return 139004;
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
		/// Reads id then the bool, mirroring writing; swapping the order would misread the bytes.
		/// </summary>
		protected override bool reading()
		{
			id = readInt();
			equipped = readBool();
			return true;
		}
	}
}
