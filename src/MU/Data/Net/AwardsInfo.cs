/*
 * Carries one rewards string as a serializable bean: writing emits it and reading restores it into
 * the same property, so the two methods stay symmetric.
 */
using MU.Data.Net;
namespace MU.Data.Net
{
	public class AwardsInfo:Bean
	{
		private string _rewards;
		public AwardsInfo()
		{
		}
		
		public string rewards
		{
			get
			{
				return this._rewards;
			}
			set
			{
				this._rewards = value;
			}
		}
		
		protected override bool writing()
		{
			base.writeString(this.rewards);
			return true;
		}
		
		protected override bool reading()
		{
			this.rewards = base.readString();
			return true;
		}
	}
}
