/*
 * A request with a long equipment id followed by an int slot position. reading() expects exactly
 * that order.
 */
namespace MU.Data.Net
{
	public class ReqUnloadEquipGemMessage : Message
	{
		private long _equipId;
		private int _position;
		public ReqUnloadEquipGemMessage()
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

		public override int getId() { return 720203; } 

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
