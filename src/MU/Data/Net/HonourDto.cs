/*
 * Carries three values, playerId, id and exp, through the Bean base. writing emits playerId with
 * the long writer, then id and exp with the int writer. reading pulls them back in that same
 * order.
 */
namespace MU.Data.Net
{
	// MU.Data.Net.HonourDto
	public class HonourDto : Bean
	{
		private long _playerId;

		private int _id;

		private int _exp;

		public long playerId
		{
			get
			{
				return this._playerId;
			}
			set
			{
				this._playerId = value;
			}
		}

		public int id
		{
			get
			{
				return this._id;
			}
			set
			{
				this._id = value;
			}
		}

		public int exp
		{
			get
			{
				return this._exp;
			}
			set
			{
				this._exp = value;
			}
		}

		public HonourDto()
		{
		}

		protected override bool writing()
		{
			base.writeLong(this.playerId);
			base.writeInt(this.id);
			base.writeInt(this.exp);
			return true;
		}

		protected override bool reading()
		{
			this.playerId = base.readLong();
			this.id = base.readInt();
			this.exp = base.readInt();
			return true;
		}
	}
}
