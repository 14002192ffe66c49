/*
 * A request with one byte type, encoded with writeByte and decoded with readByte. No range check
 * is applied, so any value 0–255 passes through unchanged.
 */
namespace MU.Data.Net
{
	public class ReqFindYourSisterPlayAnimationMessage : Message
	{
		private byte _type;
		public ReqFindYourSisterPlayAnimationMessage()
		{
		}
		public byte type
		{
			get
			{
				return _type;
			}
			set
			{
				_type = value;
			}
		}

		protected override bool writing()
		{
			writeByte(type);
			return true;
		}

		public override int getId() { return 736009; } 

		public string getQueue() { return null; }

		public string getServer() { return null; }

		protected override bool reading()
		{
			type = readByte();
			return true;
		}
	}
}
