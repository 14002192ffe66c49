/*
 * Message carrying seven fields: a long inviteId, a long guildId and a guildName string, then a
 * long playerId, a playerName string, a playerLevel and an int playerJob. writing and reading go
 * through them in one fixed order, with the two strings placed among fixed-width values. Every
 * later field therefore depends on the string before it being read correctly. getId returns the
 * constant type identifier.
 */
namespace MU.Data.Net
{
    public class ResInviteJoinGuildMessage : Message
    {
        private long _inviteId;
        private long _guildId;
        private string _guildName;
        private long _playerId;
        private string _playerName;
        /// <summary>
        /// Held as an int but carried on the wire as a short; see writing and reading.
        /// </summary>
        private int _playerLevel;
        private int _playerJob;
        public ResInviteJoinGuildMessage()
        {
        }

        public long inviteId
        {
            get
            {
                return _inviteId;
            }
            set
            {
                _inviteId = value;
            }
        }

        public long guildId
        {
            get
            {
                return _guildId;
            }
            set
            {
                _guildId = value;
            }
        }

        public string guildName
        {
            get
            {
                return _guildName;
            }
            set
            {
                _guildName = value;
            }
        }

        public long playerId
        {
            get
            {
                return _playerId;
            }
            set
            {
                _playerId = value;
            }
        }

        public string playerName
        {
            get
            {
                return _playerName;
            }
            set
            {
                _playerName = value;
            }
        }

        public int playerLevel
        {
            get
            {
                return _playerLevel;
            }
            set
            {
                _playerLevel = value;
            }
        }

        public int playerJob
        {
            get
            {
                return _playerJob;
            }
            set
            {
                _playerJob = value;
            }
        }

        protected override bool writing()
        {
            writeLong(inviteId);
            writeLong(guildId);
            writeString(guildName);
            writeLong(playerId);
            writeString(playerName);
            // playerLevel goes out with writeShort even though it is an int, so the value occupies
            // a short-width slot. A level of 120 travels as a short and comes back as 120 through
            // readShort.
            writeShort(playerLevel);
            writeInt(playerJob);
            return true;
        }
        public override int getId()
        {
            return 730308;
        }

        public string getQueue()
        {
            return null;
        }

        public string getServer()
        {
            return null;
        }
        protected override bool reading()
        {
            inviteId = readLong();
            guildId = readLong();
            guildName = readString();
            playerId = readLong();
            playerName = readString();
            // The read must stay readShort to match the short-width write. Any other read here
            // would no longer line up with the writer and would shift playerJob.
            playerLevel = readShort();
            playerJob = readInt();
            return true;
        }

    }
}
