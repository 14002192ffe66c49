/*
 * Reports a shield experience value as one long. That is the whole body, written with writeLong
 * and read back with readLong.
 */
namespace MU.Data.Net
{
	public class ResShieldExpChangeMessage : Message
	{
		private long _shieldExp;
		
		public ResShieldExpChangeMessage()
		{
		}
		
		public long shieldExp{
			get{
				return _shieldExp;
			}
			set{ 
				_shieldExp = value;
			}
		}


		protected override bool writing()
		{
			this.writeLong(this.shieldExp);
			
			return true;
		}
		public override int getId()
		{
			return 744107;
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
			this.shieldExp=readLong();

			return true;
		}
	}
}
