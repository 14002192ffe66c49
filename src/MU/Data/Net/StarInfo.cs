/*
 * Serializes a pair of star level ints, starmainlv then starsublv, as the StarInfo bean nested in
 * ArrowInfo; reading must consume them in the order writing emits them.
 */
namespace MU.Data.Net
{
	public class StarInfo : Bean
	{
		public StarInfo()
		{
		}
		
		private int _starmainlv;
		
		public int starmainlv
		{
			get
			{
				return this._starmainlv;
			}
			set
			{
				this._starmainlv = value;
			}
		}
		
		private int _starsublv;
		
		public int starsublv
		{
			get
			{
				return this._starsublv;
			}
			set
			{
				this._starsublv = value;
			}
		}
		
		protected override bool writing()
		{
			this.writeInt(this.starmainlv);
			this.writeInt(this.starsublv);
			return true;
		}
		
		protected override bool reading()
		{
			this.starmainlv = this.readInt();
			this.starsublv = this.readInt();
			return true;
		}
	}
}
