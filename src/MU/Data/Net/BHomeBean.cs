/*
 * Wraps a single int, baseId, which is the only value written and read.
 */
namespace MU.Data.Net
{
	public class BHomeBean : Bean
	{
		private int _baseId;
		public BHomeBean()
		{
		}
		public int baseId
		{
			set
			{
				this._baseId = value;
			}
			get
			{
				return this._baseId;
			}
		}
		protected override bool writing()
		{
			base.writeInt(this.baseId);
			return true;
		}
		protected override bool reading()
		{
			this.baseId = base.readInt();
			return true;
		}
	}
}
