/*
 * One history entry holding killerName and deadTime. writing sends the string first and the int
 * second, and reading takes them back in that order.
 */
namespace MU.Data.Net
{
	public class BHDeadHistory : Bean
	{
		private string _killerName;
		private int _deadTime;
		public BHDeadHistory()
		{
		}
		public string killerName
		{
			set
			{
				this._killerName = value;
			}
			get
			{
				return this._killerName;
			}
		}
		public int deadTime
		{
			set
			{
				this._deadTime = value;
			}
			get
			{
				return this._deadTime;
			}
		}
		protected override bool writing()
		{
			base.writeString(this.killerName);
			base.writeInt(this.deadTime);
			return true;
		}
		protected override bool reading()
		{
			this.killerName = base.readString();
			this.deadTime = base.readInt();
			return true;
		}
	}
}
