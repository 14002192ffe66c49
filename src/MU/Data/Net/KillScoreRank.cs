/*
 * Carries one row of five values through the Bean base. Every field is an int except playerName,
 * which sits second in the stream. reading mirrors the write order field for field.
 */
namespace MU.Data.Net
{
	// MU.Data.Net.KillScoreRank
	public class KillScoreRank : Bean
	{
		private int _rank;

		private string _playerName;

		private int _camp;

		private int _dead;

		private int _kill;

		public int rank
		{
			get
			{
				return this._rank;
			}
			set
			{
				this._rank = value;
			}
		}

		public string playerName
		{
			get
			{
				return this._playerName;
			}
			set
			{
				this._playerName = value;
			}
		}

		public int camp
		{
			get
			{
				return this._camp;
			}
			set
			{
				this._camp = value;
			}
		}

		public int dead
		{
			get
			{
				return this._dead;
			}
			set
			{
				this._dead = value;
			}
		}

		public int kill
		{
			get
			{
				return this._kill;
			}
			set
			{
				this._kill = value;
			}
		}

		public KillScoreRank()
		{
		}

		protected override bool writing()
		{
			base.writeInt(this.rank);
			base.writeString(this.playerName);
			base.writeInt(this.camp);
			base.writeInt(this.dead);
			base.writeInt(this.kill);
			return true;
		}

		/// <summary>
		/// Keep this sequence identical to writing. A field added to one method must go into the
		/// other at the same position.
		/// </summary>
		protected override bool reading()
		{
			this.rank = base.readInt();
			this.playerName = base.readString();
			this.camp = base.readInt();
			this.dead = base.readInt();
			this.kill = base.readInt();
			return true;
		}
	}
}
