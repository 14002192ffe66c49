

/*
 * Holds a statue record: a long playerId, three strings (declaration, name and guildName), and
 * then an int job. writing and reading both handle them in that order.
 */
namespace MU.Data.Net
{
	/// <summary>
	/// 膜拜
	///
	/// </summary>
	public class WorshipStatueInfo : Bean
	{
		private long _playerId;
		private string _declaration;
		private string _name;
		private string _guildName;
		private int _job;
		public WorshipStatueInfo()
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

		public string declaration
		{
			get{
				return _declaration;
			}
			set{
				_declaration = value;
			}
		}

		public string name
		{
			get{
				return _name;
			}
			set{
				_name = value;
			}
		}

		public string guildName
		{
			get{
				return _guildName;
			}
			set{
				_guildName = value;
			}
		}

		public int job
		{
			get{
				return _job;
			}
			set{
				_job = value;
			}
		}


		protected override bool writing(){
			writeLong(playerId);
			// These three strings sit next to each other, so swapping two of these calls on only
			// one side would exchange the declaration, name and guildName values without any read
			// error.
			writeString(declaration);
			writeString(name);
			writeString(guildName);
			writeInt(job);
			return true;
		}

		protected override bool reading(){
			playerId = readLong();
			declaration = readString();
			name = readString();
			guildName = readString();
			job = readInt();
			return true;
		}
	}
}
