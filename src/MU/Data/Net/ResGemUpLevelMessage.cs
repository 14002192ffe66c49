/*
 * A reply with a long equipment id then an int position. This is the same layout as
 * ReqGemUpLevelMessage, under a different id.
 */
namespace MU.Data.Net
{
	public class ResGemUpLevelMessage : Message
	{
		private long _equipId;
		private int _position;
		public ResGemUpLevelMessage()
		{
		}
		public long equipId
		{
			get
			{
				return _equipId;
			}
			set
			{
				_equipId = value;
			}
		}

		public int position
		{
			get
			{
				return _position;
			}
			set
			{
				_position = value;
			}
		}

		protected override bool writing()
		{
			writeLong(equipId);
			writeInt(position);
			return true;
		}

		public override int getId() { return 700100; } 

		public string getQueue() { return null; }

		public string getServer() { return null; }

		protected override bool reading()
		{
			equipId = readLong();
			position = readInt();
			return true;
		}
	}
}
