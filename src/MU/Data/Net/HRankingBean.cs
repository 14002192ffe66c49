namespace MU.Data.Net
{
	/// <summary>
	/// A ranking row holding playerId, value, ranking and name. It is serialized as long, int, int,
	/// string and read back in the same order.
	/// </summary>
	public class HRankingBean : Bean
	{
		private long _playerId;
		private int _value;
		private int _ranking;
		private string _name;
		public HRankingBean()
		{
		}
		public long playerId
		{
			set
			{
				this._playerId = value;
			}
			get
			{
				return this._playerId;
			}
		}
		/// <summary>
		/// Inside the setter, value is the implicit setter argument rather than this property, so
		/// the assignment stores the incoming number in _value.
		/// </summary>
		public int value
		{
			set
			{
				this._value = value;
			}
			get
			{
				return this._value;
			}
		}
		public int ranking
		{
			set
			{
				this._ranking = value;
			}
			get
			{
				return this._ranking;
			}
		}
		public string name
		{
			set
			{
				this._name = value;
			}
			get
			{
				return this._name;
			}
		}
		protected override bool writing()
		{
			base.writeLong(this.playerId);
			base.writeInt(this.value);
			base.writeInt(this.ranking);
			base.writeString(this.name);
			return true;
		}
		protected override bool reading()
		{
			this.playerId = base.readLong();
			this.value = base.readInt();
			this.ranking = base.readInt();
			this.name = base.readString();
			return true;
		}
	}
}
