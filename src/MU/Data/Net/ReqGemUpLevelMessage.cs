/*
 * A request naming a long equipment id and an int slot position. It has the same two-field layout
 * as ReqUnloadEquipGemMessage and ResGemUpLevelMessage, under its own id.
 */
namespace MU.Data.Net
{
	public class ReqGemUpLevelMessage : Message
	{
		private long _equipId;
		private int _position;
		public ReqGemUpLevelMessage()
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

		public override int getId() { return 720205; } 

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
