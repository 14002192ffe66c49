/*
 * Message 700084 carrying one long, startTime, written by writeLong and read by readLong.
 */
namespace MU.Data.Net
{
	public class ResDungeonStartTimeMessage : Message
	{
		private long _startTime;
		
		
		public ResDungeonStartTimeMessage()
		{
		}

		public long startTime
		{
			set
			{
				_startTime = value;
			}
			get
			{
				return _startTime;
			}
		}

		protected override bool writing()
		{
			// startTime is a long, so both sides must use the long methods rather than the int
			// ones.
			writeLong(startTime);
			return true;
		}

		
		public override int getId()
		{
			return 700084;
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
			startTime = readLong();
			
			return true;
		}
	}
}
