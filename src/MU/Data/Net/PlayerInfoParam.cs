/*
 * Carries a ten-value player record through the Bean base: an id, a name and a level, a flag byte,
 * two vip numbers, a map model id and line, and two group ids. writing and reading share one field
 * order across three number widths plus a string, so they must change together.
 */
namespace MU.Data.Net
{
	// MU.Data.Net.PlayerInfoParam
	public class PlayerInfoParam : Bean
	{
		private long _playerId;

		private string _playerName;

		private int _playerLevel;

		/// <summary>
		/// Held as a byte rather than a bool and sent with the byte writer, so callers set it with
		/// numeric values.
		/// </summary>
		private byte _isGm;

		private int _vipLevel;

		private int _vipStage;

		private int _mapModelId;

		private int _line;

		private long _teamId;

		private long _guildId;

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

		public int playerLevel
		{
			get
			{
				return this._playerLevel;
			}
			set
			{
				this._playerLevel = value;
			}
		}

		public byte isGm
		{
			get
			{
				return this._isGm;
			}
			set
			{
				this._isGm = value;
			}
		}

		public int vipLevel
		{
			get
			{
				return this._vipLevel;
			}
			set
			{
				this._vipLevel = value;
			}
		}

		public int vipStage
		{
			get
			{
				return this._vipStage;
			}
			set
			{
				this._vipStage = value;
			}
		}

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

		public int line
		{
			get
			{
				return this._line;
			}
			set
			{
				this._line = value;
			}
		}

		public long teamId
		{
			get
			{
				return this._teamId;
			}
			set
			{
				this._teamId = value;
			}
		}

		public long guildId
		{
			get
			{
				return this._guildId;
			}
			set
			{
				this._guildId = value;
			}
		}

		public PlayerInfoParam()
		{
		}

		protected override bool writing()
		{
			base.writeLong(this.playerId);
			base.writeString(this.playerName);
			base.writeInt(this.playerLevel);
			base.writeByte(this.isGm);
			base.writeInt(this.vipLevel);
			base.writeInt(this.vipStage);
			base.writeInt(this.mapModelId);
			base.writeInt(this.line);
			// teamId and guildId close the record as longs after the four ints.
			base.writeLong(this.teamId);
			base.writeLong(this.guildId);
			return true;
		}

		/// <summary>
		/// Read order follows writing: long, string, int, byte, four ints, two longs.
		/// </summary>
		protected override bool reading()
		{
			this.playerId = base.readLong();
			this.playerName = base.readString();
			this.playerLevel = base.readInt();
			// readByte must match writeByte here. Any other reader would shift every later field.
			this.isGm = base.readByte();
			this.vipLevel = base.readInt();
			this.vipStage = base.readInt();
			this.mapModelId = base.readInt();
			this.line = base.readInt();
			this.teamId = base.readLong();
			this.guildId = base.readLong();
			return true;
		}
	}
}
