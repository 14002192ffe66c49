/*
 * Holds a point count and three flags. writing sends the int point first, then enter, open and
 * reward as bools, and reading restores them in the same sequence.
 */
namespace MU.Data.Net
{
	public class AngmarPanelBean : Bean
	{
		private int _point;
		private bool _enter;
		private bool _open;
		private bool _reward;
		public AngmarPanelBean()
		{
		}
		public int point
		{
			set
			{
				this._point = value;
			}
			get
			{
				return this._point;
			}
		}
		public bool enter
		{
			set
			{
				this._enter = value;
			}
			get
			{
				return this._enter;
			}
		}
		public bool open
		{
			set
			{
				this._open = value;
			}
			get
			{
				return this._open;
			}
		}
		public bool reward
		{
			set
			{
				this._reward = value;
			}
			get
			{
				return this._reward;
			}
		}
		protected override bool writing()
		{
			base.writeInt(this.point);
			base.writeBool(this.enter);
			base.writeBool(this.open);
			base.writeBool(this.reward);
			return true;
		}
		protected override bool reading()
		{
			this.point = base.readInt();
			// The three bools are positional with no tags, so swapping enter, open or reward in
			// only one method quietly assigns values to the wrong flag.
			this.enter = base.readBool();
			this.open = base.readBool();
			this.reward = base.readBool();
			return true;
		}
	}
}
