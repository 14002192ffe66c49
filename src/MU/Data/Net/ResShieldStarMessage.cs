/*
 * Reports shield star state: the max shield, the star level and the star experience. They are
 * written as int, int, long in that order, and reading takes them back in the same order.
 */
namespace MU.Data.Net
{
	public class ResShieldStarMessage : Message
	{
		private int _maxShield;
		private int _star;
		private long _starExp;
		
		public ResShieldStarMessage()
		{
		}
		
		public int maxShield{
			get{
				return _maxShield;
			}
			set{ 
				_maxShield = value;
			}
		}
		
		public int star{
			get{
				return _star;
			}
			set{ 
				_star = value;
			}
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
			// The two ints come first and the long last; any reordering must be applied to reading
			// as well.
			this.writeInt(this.maxShield);
			this.writeInt(this.star);
			this.writeLong(this.starExp);
			
			return true;
		}
		public override int getId()
		{
			return 744109;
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
			this.maxShield=readInt();
			this.star=readInt();
			this.starExp=readLong();

			return true;
		}
	}
}
