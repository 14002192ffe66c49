/*
 * Message 720211 pairing an int dungeonId with a byte type, written and read in that order.
 */
namespace MU.Data.Net
{
	public class ReqEnterDungeonMessage : Message
	{
		private int _dungeonId;
		private byte _type;
		
		
		public ReqEnterDungeonMessage()
		{
		}

		public int dungeonId
		{
			set
			{
				_dungeonId = value;
			}
			get
			{
				return _dungeonId;
			}
		}

		public byte type
		{
			set
			{
				_type = value;
			}
			get
			{
				return _type;
			}
		}

		protected override bool writing()
		{
			// The int comes first and the byte second; reading() uses readInt then readByte, so
			// changing the width or position of type here must be mirrored there.
			writeInt(dungeonId);
			writeByte(type);
			return true;
		}

		
		public override int getId()
		{
			return 720211;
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
			dungeonId = readInt();
			type = readByte();
			
			return true;
		}
	}
}
