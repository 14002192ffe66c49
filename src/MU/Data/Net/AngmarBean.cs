/*
 * Holds one record of ten values and moves it to and from the Bean stream. writing emits the
 * fields in declaration order: seven ints, then extraLegendaryExp as a long, canChangeLine as a
 * bool and totleExp as a long. reading pulls them back in exactly that order. The two methods are
 * a matched pair, so changing the order or width of a field in one needs the same change in the
 * other.
 */
namespace MU.Data.Net
{
	public class AngmarBean : Bean
	{
		private int _line;
		private int _baseId;
		private int _killPlayerPoint;
		private int _killMonsterPoint;
		private int _totlePoint;
		private int _endTime;
		private int _legendaryKill;
		private long _extraLegendaryExp;
		private bool _canChangeLine;
		private long _totleExp;
		public AngmarBean()
		{
		}
		public int line
		{
			set
			{
				this._line = value;
			}
			get
			{
				return this._line;
			}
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
		public int killPlayerPoint
		{
			set
			{
				this._killPlayerPoint = value;
			}
			get
			{
				return this._killPlayerPoint;
			}
		}
		public int killMonsterPoint
		{
			set
			{
				this._killMonsterPoint = value;
			}
			get
			{
				return this._killMonsterPoint;
			}
		}
		public int totlePoint
		{
			set
			{
				this._totlePoint = value;
			}
			get
			{
				return this._totlePoint;
			}
		}
		public int endTime
		{
			set
			{
				this._endTime = value;
			}
			get
			{
				return this._endTime;
			}
		}
		public int legendaryKill
		{
			set
			{
				this._legendaryKill = value;
			}
			get
			{
				return this._legendaryKill;
			}
		}
		public long extraLegendaryExp
		{
			set
			{
				this._extraLegendaryExp = value;
			}
			get
			{
				return this._extraLegendaryExp;
			}
		}
		public bool canChangeLine
		{
			set
			{
				this._canChangeLine = value;
			}
			get
			{
				return this._canChangeLine;
			}
		}
		public long totleExp
		{
			set
			{
				this._totleExp = value;
			}
			get
			{
				return this._totleExp;
			}
		}
		/// <summary>
		/// The bool sits between the two longs, so the layout is not grouped by type, and a reader
		/// has to follow this exact sequence.
		/// </summary>
		protected override bool writing()
		{
			base.writeInt(this.line);
			base.writeInt(this.baseId);
			base.writeInt(this.killPlayerPoint);
			base.writeInt(this.killMonsterPoint);
			base.writeInt(this.totlePoint);
			base.writeInt(this.endTime);
			base.writeInt(this.legendaryKill);
			base.writeLong(this.extraLegendaryExp);
			base.writeBool(this.canChangeLine);
			base.writeLong(this.totleExp);
			return true;
		}
		/// <summary>
		/// Each call takes the next value from the stream, so skipping or reordering one read
		/// shifts every later field into the wrong property. The method returns true once all ten
		/// values are assigned.
		/// </summary>
		protected override bool reading()
		{
			this.line = base.readInt();
			this.baseId = base.readInt();
			this.killPlayerPoint = base.readInt();
			this.killMonsterPoint = base.readInt();
			this.totlePoint = base.readInt();
			this.endTime = base.readInt();
			this.legendaryKill = base.readInt();
			this.extraLegendaryExp = base.readLong();
			this.canChangeLine = base.readBool();
			this.totleExp = base.readLong();
			return true;
		}
	}
}
