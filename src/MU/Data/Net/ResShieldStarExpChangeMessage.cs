/*
 * Reports a shield star experience value as one long. The whole body is that value, written and
 * read with the long methods.
 */
namespace MU.Data.Net
{
	public class ResShieldStarExpChangeMessage : Message
	{
		private long _starExp;
		
		public ResShieldStarExpChangeMessage()
		{
		}
		
		public long starExp{
			get{
				return _starExp;
			}
			set{ 
				_starExp = value;
			}
		}


		protected override bool writing()
		{
			this.writeLong(this.starExp);
			
			return true;
		}
		public override int getId()
		{
			return 744108;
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
			this.starExp=readLong();

			return true;
		}
	}
}
