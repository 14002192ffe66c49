/*
 * Holds a short player record of seven values for the Bean base. writing and reading share one
 * order: a long, a string, three ints, a long, then an int. Each position uses the same width on
 * both sides.
 */
namespace MU.Data.Net
{
	// MU.Data.Net.PlayerSimpleInfo
	public class PlayerSimpleInfo : Bean
	{
		private long _pid;

		private string _playerName;

		private int _newTitleId;

		private int _job;

		private int _camp;

		/// <summary>
		/// reviveTime is a long, unlike its int neighbours, and is sent with the long writer.
		/// </summary>
		private long _reviveTime;

		private int _honourId;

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

		public int job
		{
			get
			{
				return this._job;
			}
			set
			{
				this._job = value;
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

		public long reviveTime
		{
			get
			{
				return this._reviveTime;
			}
			set
			{
				this._reviveTime = value;
			}
		}

		public int honourId
		{
			get
			{
				return this._honourId;
			}
			set
			{
				this._honourId = value;
			}
		}

		public PlayerSimpleInfo()
		{
		}

		protected override bool writing()
		{
			base.writeLong(this.pid);
			base.writeString(this.playerName);
			base.writeInt(this.newTitleId);
			base.writeInt(this.job);
			base.writeInt(this.camp);
			base.writeLong(this.reviveTime);
			base.writeInt(this.honourId);
			return true;
		}

		/// <summary>
		/// Each reader call matches the writer used for that position. Reading reviveTime with the
		/// int reader would leave honourId taking bytes meant for reviveTime.
		/// </summary>
		protected override bool reading()
		{
			this.pid = base.readLong();
			this.playerName = base.readString();
			this.newTitleId = base.readInt();
			this.job = base.readInt();
			this.camp = base.readInt();
			this.reviveTime = base.readLong();
			this.honourId = base.readInt();
			return true;
		}
	}
}
