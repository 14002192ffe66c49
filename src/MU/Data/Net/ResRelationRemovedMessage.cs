/*
 * Names a removed relation by a one-byte type and a long player id, under number 739107.
 */
namespace MU.Data.Net
{
	public class ResRelationRemovedMessage : Message
	{
		// constants
		// variables
		private byte _type;
		private long _playerId;
		
		// methods
		public ResRelationRemovedMessage()
		{
		}
		
		// properties
		/// <summary>关系类型,巡25:进入近期联系人,30:进入好友列表,31:进入仇人列表,40:加入黑名单</summary>
		public byte type{ get { return _type; } set { _type = value; } }
		/// <summary>角色ID</summary>
		public long playerId{ get { return _playerId; } set { _playerId = value; } }
		
		protected override bool writing()
		{
			// The type is a C# byte, so it holds only 0 to 255; it is written before the player id
			// and read back in that order.
			writeByte(type);
			writeLong(playerId);
			return true;
		}
		
		/// <summary>获取协议号。</summary>
		/// <returns>协议号。</returns>
		public override int getId()
		{
			return 739107;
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
			type = readByte();
			playerId = readLong();
			return true;
		}
	}
}
