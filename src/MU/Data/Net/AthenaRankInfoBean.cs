/*
 * One ranking row that pairs a player id and name with a long damage value. It is serialized as
 * long, string, long and restored in the same order.
 */
namespace MU.Data.Net
{
	public class AthenaRankInfoBean : Bean
	{
		private long _playerId;
		private string _playerName;
		private long _damage;
		public AthenaRankInfoBean()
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
		public string playerName
		{
			set
			{
				this._playerName = value;
			}
			get
			{
				return this._playerName;
			}
		}
		public long damage
		{
			set
			{
				this._damage = value;
			}
			get
			{
				return this._damage;
			}
		}
		protected override bool writing()
		{
			base.writeLong(this.playerId);
			// playerName sits between the two longs, so a reader must consume the string before it
			// can reach damage.
			base.writeString(this.playerName);
			base.writeLong(this.damage);
			return true;
		}
		protected override bool reading()
		{
			this.playerId = base.readLong();
			this.playerName = base.readString();
			this.damage = base.readLong();
			return true;
		}
	}
}
