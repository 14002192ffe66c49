/*
 * Holds four ints, mapModelId, lineId, x and y, and moves them through the Bean base with the int
 * writer and reader, in that order both ways.
 */
namespace MU.Data.Net
{
	// MU.Data.Net.MapInfoParam
	public class MapInfoParam : Bean
	{
		private int _mapModelId;

		private int _lineId;

		private int _x;

		private int _y;

		public int mapModelId
		{
			get
			{
				return this._mapModelId;
			}
			set
			{
				this._mapModelId = value;
			}
		}

		public int lineId
		{
			get
			{
				return this._lineId;
			}
			set
			{
				this._lineId = value;
			}
		}

		public int x
		{
			get
			{
				return this._x;
			}
			set
			{
				this._x = value;
			}
		}

		public int y
		{
			get
			{
				return this._y;
			}
			set
			{
				this._y = value;
			}
		}

		public MapInfoParam()
		{
		}

		protected override bool writing()
		{
			base.writeInt(this.mapModelId);
			base.writeInt(this.lineId);
			base.writeInt(this.x);
			base.writeInt(this.y);
			return true;
		}

		/// <summary>
		/// The four ints carry no type marker between them, so only their order tells them apart.
		/// reading must follow writing exactly.
		/// </summary>
		protected override bool reading()
		{
			this.mapModelId = base.readInt();
			this.lineId = base.readInt();
			this.x = base.readInt();
			this.y = base.readInt();
			return true;
		}
	}
}
