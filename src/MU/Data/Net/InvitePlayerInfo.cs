/*
 * Holds one invited player's id, level, name, job, title and server name as a Bean. The writing
 * and reading overrides define its wire layout, and they must stay mirror images of each other.
 */
namespace MU.Data.Net
{
	public class InvitePlayerInfo : Bean
	{
		private long _playerid = 0L;

        public long playerid
        {
            get { return _playerid; }
            set { _playerid = value; }
        }

        private int _playerlv;

        public int playerlv
        {
            get { return _playerlv; }
            set { _playerlv = value; }
        }

        private string _playername;

        public string playername
        {
            get { return _playername; }
            set { _playername = value; }
        }

        private int _job;

        public int job
        {
            get { return _job; }
            set { _job = value; }
        }

        private int _newTitleId;

        public int newTitleId
        {
            get { return _newTitleId; }
            set { _newTitleId = value; }
        }

        private string _serverName;

        public string serverName
        {
            get { return _serverName; }
            set { _serverName = value; }
        }

		/// <summary>
		/// Writes the six fields in a fixed order. reading must consume the same sequence with the
		/// same widths, so any change here has to be made there too.
		/// </summary>
		protected override bool writing()
		{
			writeLong(this.playerid);
			// The level is an int property but travels as a short; reading uses readShort to
			// match.
			writeShort(this.playerlv);
			writeString(this.playername);
			writeInt(this.job);
			writeInt(this.newTitleId);
			writeString(this.serverName);
			return true;
		}

		protected override bool reading()
		{
			this.playerid = this.readLong();
			this.playerlv = this.readShort();
			this.playername = this.readString();
			this.job = this.readInt();
			this.newTitleId = this.readInt();
			this.serverName = this.readString();
			return true;
		}
	}
}
