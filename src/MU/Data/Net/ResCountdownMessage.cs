/*
 * Message 700025 holding a byte status and an int endTime, written and read in that order.
 */
namespace MU.Data.Net
{
	public class ResCountdownMessage : Message
	{
		private byte _status;
		private int _endTime;
		
		
		public ResCountdownMessage()
		{
		}

		public byte status
		{
			set
			{
				_status = value;
			}
			get
			{
				return _status;
			}
		}

		public int endTime
		{
			set
			{
				_endTime = value;
			}
			get
			{
				return _endTime;
			}
		}

		protected override bool writing()
		{
			// Byte first, then int; reading() uses readByte before readInt, so the two must stay
			// in this order.
			writeByte(status);
			writeInt(endTime);
			return true;
		}

		
		public override int getId()
		{
			return 700025;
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
			status = readByte();
			endTime = readInt();
			
			return true;
		}
	}
}
