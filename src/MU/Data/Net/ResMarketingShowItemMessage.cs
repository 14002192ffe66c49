/*
 * Message with id 740006 that carries player details (VIP level and type, id, name, level), a
 * nested MarketingSmallBean as auctionInfo, an isKingCity byte, and guild and team ids. writing()
 * and reading() share one nine-field order. The nested bean sits in the middle, so every later
 * field depends on that bean's own layout.
 */
using System.Net.Sockets;
namespace MU.Data.Net
{
    public class ResMarketingShowItemMessage : Message
    {
        private int _viplv;
        private int _vipType;
        private long _playerId;
        private string _playerName;
        /// <summary>
        /// An int in memory but written with writeShort and read with readShort, so the level has
        /// to fit in a short.
        /// </summary>
        private int _playerLevel;
        /// <summary>
        /// Encoded in place between playerLevel and isKingCity. Adding a field to
        /// MarketingSmallBean shifts isKingCity, guildId and teamId in this message.
        /// </summary>
        private MarketingSmallBean _auctionInfo;
        /// <summary>
        /// A byte flag, not a bool, written with writeByte.
        /// </summary>
        private byte _isKingCity;
        private long _guildId;
        private long _teamId;
        public int viplv
        {
            get
            {
                return _viplv;
            }
            set
            {
                _viplv = value;
            }
        }
        public int vipType
        {
            get
            {
                return _vipType;
            }
            set
            {
                _vipType = value;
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
        public MarketingSmallBean auctionInfo
        {
            get
            {
                return _auctionInfo;
            }
            set
            {
                _auctionInfo = value;
            }
        }
        public byte isKingCity
        {
            get
            {
                return _isKingCity;
            }
            set
            {
                _isKingCity = value;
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
        public long teamId
        {
            get
            {
                return _teamId;
            }
            set
            {
                _teamId = value;
            }
        }
        #region Reading and Writing
        /// <summary>
        /// Wire sequence: int, int, long, string, short, MarketingSmallBean, byte, long, long.
        /// </summary>
        protected override bool writing()
        {
            /*in viplv*/
            writeInt(viplv);
            /*in vipType*/
            writeInt(vipType);
            /*in playerId*/
            writeLong(playerId);
            /*in playerName*/
            writeString(playerName);
            /*in playerLevel*/
            writeShort(playerLevel);
            /*in auctionInfo*/
            writeBean(auctionInfo);
            /*in isKingCity*/
            writeByte(isKingCity);
            /*in guildId*/
            writeLong(guildId);
            /*in teamId*/
            writeLong(teamId);
            return true;
        }
        #endregion
        #region MessageInterface
        public override int getId()
        {
            return 740006;
        }
        public string getQueue()
        {
            return null;
        }
        public string getServer()
        {
            return null;
        }
        #endregion
        #region Reading and Writing
        /// <summary>
        /// Reads in writing()'s order. playerLevel widens from readShort, and auctionInfo is
        /// replaced by the result of readBean.
        /// </summary>
        protected override bool reading()
        {
            this.viplv = this.readInt();
            this.vipType = this.readInt();
            this.playerId = this.readLong();
            this.playerName = this.readString();
            this.playerLevel = this.readShort();
            this.auctionInfo = this.readBean<MarketingSmallBean>();
            this.isKingCity = this.readByte();
            this.guildId = this.readLong();
            this.teamId = this.readLong();
            return true;
        }
        #endregion
    }
}
