/*
 * Message with id 100108 carrying two ints, time and time2, then a long, time3; writing and
 * reading keep that order, and getQueue and getServer return null.
 */
namespace MU.Data.Net
{
	public class ResHeartMessage : Message
	{
		public ResHeartMessage()
		{
		}
		
		private int _time;
		
		public int time
		{
			get
			{
				return this._time;
			}
			set
			{
				this._time = value;
			}
		}
		
		private int _time2;
		
		public int time2
		{
			get
			{
				return this._time2;
			}
			set
			{
				this._time2 = value;
			}
		}
		
		private long _time3;
		
		public long time3
		{
			get
			{
				return this._time3;
			}
			set
			{
				this._time3 = value;
			}
		}
		
		protected override bool writing()
		{
			this.writeInt(this.time);
			this.writeInt(this.time2);
			// time3 is the only long, so it must stay last in both methods unless the two are
			// changed together.
			this.writeLong(this.time3);
			return true;
		}
		
		public override int getId()
		{
			return 100108;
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
			this.time = this.readInt();
			this.time2 = this.readInt();
			this.time3 = this.readLong();
			return true;
		}
	}
}
