
/*
 * Describes one player's achievement progress: player id and name, achievement id, a count, a
 * completion flag, a long time value, a reward flag, and content text. writing and reading walk
 * these eight fields in the same fixed order, mixing long, string, int and byte widths, so both
 * methods must be edited together.
 */
namespace MU.Data.Net
{
	/// <summary>
	/// 玩家成就信息
	///
	/// </summary>
	public class PlayerAchievementInfo : Bean
	{
		private long _playerId;
		private string _playerName;
		private int _achievenmentId;
		private int _num;
		/// <summary>
		/// complete and reward are bytes, so only values 0 to 255 can be stored and sent.
		/// </summary>
		private byte _complete;
		/// <summary>
		/// time travels as a 64-bit long between the two byte flags.
		/// </summary>
		private long _time;
		private byte _reward;
		private string _content;
		public PlayerAchievementInfo()
		{
		}

		public long playerId
		{
			get{
				return _playerId;
			}
			set{
				_playerId = value;
			}
		}

		public string playerName
		{
			get{
				return _playerName;
			}
			set{
				_playerName = value;
			}
		}

		public int achievenmentId
		{
			get{
				return _achievenmentId;
			}
			set{
				_achievenmentId = value;
			}
		}

		public int num
		{
			get{
				return _num;
			}
			set{
				_num = value;
			}
		}

		public byte complete
		{
			get{
				return _complete;
			}
			set{
				_complete = value;
			}
		}

		public long time
		{
			get{
				return _time;
			}
			set{
				_time = value;
			}
		}

		public byte reward
		{
			get{
				return _reward;
			}
			set{
				_reward = value;
			}
		}

		public string content
		{
			get{
				return _content;
			}
			set{
				_content = value;
			}
		}


		protected override bool writing(){
			writeLong(playerId);
			writeString(playerName);
			writeInt(achievenmentId);
			writeInt(num);
			writeByte(complete);
			writeLong(time);
			writeByte(reward);
			writeString(content);
			return true;
		}

		protected override bool reading(){
			playerId = readLong();
			playerName = readString();
			achievenmentId = readInt();
			num = readInt();
			complete = readByte();
			time = readLong();
			reward = readByte();
			content = readString();
			return true;
		}
	}
}
