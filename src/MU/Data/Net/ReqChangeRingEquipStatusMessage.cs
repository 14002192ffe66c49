/*
 * Request holding an int ring id and a bool flag, serialized id first and identified by 733102.
 */
namespace MU.Data.Net
{
	public class ReqChangeRingEquipStatusMessage : Message
	{
		// constants
		// variables
		private int _id;
		private bool _equipped;
		
		// methods
		public ReqChangeRingEquipStatusMessage()
		{
		}
		
		// properties
		/// <summary>戒指ID</summary>
		public int id{ get { return _id; } set { _id = value; } }
		/// <summary>装备状态</summary>
		public bool equipped{ get { return _equipped; } set { _equipped = value; } }
		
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
			return 733102;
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
		/// Mirrors writing field by field, so a field added to one method needs the same addition,
		/// at the same position, in the other.
		/// </summary>
		protected override bool reading()
		{
			id = readInt();
			equipped = readBool();
			return true;
		}
	}
}
