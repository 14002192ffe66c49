/*
 * Holds an index and a group number and serializes them as two ints, index first; reading takes
 * them back in the same order.
 */
namespace MU.Data.Net
{
	public class GuildFortBannerBean : Bean
	{
		private int _index;
		private int _group;
		public GuildFortBannerBean()
		{
		}
		public int index
		{
			set
			{
				this._index = value;
			}
			get
			{
				return this._index;
			}
		}
		public int group
		{
			set
			{
				this._group = value;
			}
			get
			{
				return this._group;
			}
		}
		protected override bool writing()
		{
			base.writeInt(this.index);
			base.writeInt(this.group);
			return true;
		}
		protected override bool reading()
		{
			this.index = base.readInt();
			this.group = base.readInt();
			return true;
		}
	}
}
