/*
 * Carries a row of twelve values through the Bean base: mostly ints, plus one long and one string.
 * The values go in a fixed order with no markers between fields, so writing and reading must stay
 * aligned entry for entry.
 */
namespace MU.Data.Net
{
	// MU.Data.Net.MobaEndRanker
	public class MobaEndRanker : Bean
	{
		private int _rank;

		private long _pid;

		private string _playerName;

		private int _strengthLv;

		private int _camp;

		private int _dead;

		private int _kill;

		private int _killTower;

		private int _score;

		private int _winScore;

		private int _newTitleId;

		private int _battleScore;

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

		public long pid
		{
			get
			{
				return this._pid;
			}
			set
			{
				this._pid = value;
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

		public int strengthLv
		{
			get
			{
				return this._strengthLv;
			}
			set
			{
				this._strengthLv = value;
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

		public int killTower
		{
			get
			{
				return this._killTower;
			}
			set
			{
				this._killTower = value;
			}
		}

		public int score
		{
			get
			{
				return this._score;
			}
			set
			{
				this._score = value;
			}
		}

		public int winScore
		{
			get
			{
				return this._winScore;
			}
			set
			{
				this._winScore = value;
			}
		}

		public int newTitleId
		{
			get
			{
				return this._newTitleId;
			}
			set
			{
				this._newTitleId = value;
			}
		}

		public int battleScore
		{
			get
			{
				return this._battleScore;
			}
			set
			{
				this._battleScore = value;
			}
		}

		public MobaEndRanker()
		{
		}

		protected override bool writing()
		{
			// rank comes first as an int, then pid as the only long, then playerName as the only
			// string. The remaining nine fields all follow as ints.
			base.writeInt(this.rank);
			base.writeLong(this.pid);
			base.writeString(this.playerName);
			base.writeInt(this.strengthLv);
			base.writeInt(this.camp);
			base.writeInt(this.dead);
			base.writeInt(this.kill);
			base.writeInt(this.killTower);
			// score, winScore and battleScore are independent fields here. Nothing in this class
			// derives one from another.
			base.writeInt(this.score);
			base.writeInt(this.winScore);
			base.writeInt(this.newTitleId);
			base.writeInt(this.battleScore);
			return true;
		}

		/// <summary>
		/// Reads mirror the writes: one int, one long, one string, then nine ints. If a field is
		/// added or moved in writing, the same change has to be made here at the same position.
		/// Otherwise every value after it is read from the wrong place.
		/// </summary>
		protected override bool reading()
		{
			this.rank = base.readInt();
			this.pid = base.readLong();
			this.playerName = base.readString();
			this.strengthLv = base.readInt();
			this.camp = base.readInt();
			this.dead = base.readInt();
			this.kill = base.readInt();
			this.killTower = base.readInt();
			this.score = base.readInt();
			this.winScore = base.readInt();
			this.newTitleId = base.readInt();
			this.battleScore = base.readInt();
			return true;
		}
	}
}
