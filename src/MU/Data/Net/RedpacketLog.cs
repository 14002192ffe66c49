/*
 * Serializes one log entry as an int time, an int typeId and a nested PlayerInfoParam bean, in
 * that order. Lists of these entries travel in ResRadPacketLogListMessage, and single entries
 * travel in ResRadPacketLogAppendMessage.
 */
namespace MU.Data.Net
{
    public class RedpacketLog : Bean
    {
        /// <summary>
        /// Held and written as an int, unlike the long time fields of RedpacketInfo.
        /// </summary>
        private int _time;
        private int _typeId;
        private PlayerInfoParam _playerInfo;
        public RedpacketLog()
        {
        }

        public int time
        {
            get
            {
                return _time;
            }
            set
            {
                _time = value;
            }
        }

        public int typeId
        {
            get
            {
                return _typeId;
            }
            set
            {
                _typeId = value;
            }
        }

        public PlayerInfoParam playerInfo
        {
            get
            {
                return _playerInfo;
            }
            set
            {
                _playerInfo = value;
            }
        }

        protected override bool writing()
        {
            writeInt(time);
            writeInt(typeId);
            writeBean(playerInfo);
            return true;
        }

        protected override bool reading()
        {
            time = readInt();
            typeId = readInt();
            playerInfo = readBean<PlayerInfoParam>();
            return true;
        }
    }
}
