/*
 * Serializes a pair of bow level ints, bowmainlv then bowsublv, as the bean ArrowInfo nests;
 * reading must consume the two ints in the order writing emits them.
 */
namespace MU.Data.Net
{
	public class BowInfo : Bean
	{
		public BowInfo()
		{
		}
		
		private int _bowmainlv;
		
		public int bowmainlv
		{
			get
			{
				return this._bowmainlv;
			}
			set
			{
				this._bowmainlv = value;
			}
		}
		
		private int _bowsublv;
		
		public int bowsublv
		{
			get
			{
				return this._bowsublv;
			}
			set
			{
				this._bowsublv = value;
			}
		}
		
		protected override bool writing()
		{
			this.writeInt(this.bowmainlv);
			this.writeInt(this.bowsublv);
			return true;
		}
		
		protected override bool reading()
		{
			this.bowmainlv = this.readInt();
			this.bowsublv = this.readInt();
			return true;
		}
	}
}
