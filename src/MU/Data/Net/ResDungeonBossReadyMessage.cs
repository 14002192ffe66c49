/*
 * Message 700074 whose body is one int named time, written by writeInt and read by readInt.
 */
namespace MU.Data.Net
{
	public class ResDungeonBossReadyMessage : Message
	{
		private int _time;
		
		
		public ResDungeonBossReadyMessage()
		{
		}

		public int time
		{
			set
			{
				_time = value;
			}
			get
			{
				return _time;
			}
		}

		protected override bool writing()
		{
			// Single field; the receiver consumes exactly one int.
			writeInt(time);
			return true;
		}

		
		public override int getId()
		{
			return 700074;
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
			time = readInt();
			
			return true;
		}
	}
}
