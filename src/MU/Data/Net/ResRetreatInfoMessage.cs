/*
 * Response carrying two ints, a long and another int, written as notifyType, offlineCount, curExp,
 * costGold and read back in the same order. getId() returns 150201, the same number as
 * ReqRetreatInfoMessage, so this reply and that request share one id.
 */
namespace MU.Data.Net
{
    /// <summary>返回离线经验信息</summary>
    public class ResRetreatInfoMessage : Message
    {
        private int _notifyType;
        /// <summary>是否离开 0是 1否</summary>
        public int notifyType { get { return _notifyType; } set { _notifyType = value; } }

        private int _offlineCount;
        /// <summary>可进入地图次数</summary>
        public int offlineCount { get { return _offlineCount; } set { _offlineCount = value; } }

        /// <summary>
        /// curExp is the only long in the payload, and costGold follows it directly, so the
        /// readLong here must stay matched with the writeLong in writing().
        /// </summary>
        private long _curExp;
        /// <summary>挂机经验</summary>
        public long curExp { get { return _curExp; } set { _curExp = value; } }

        private int _costGold;
        public int costGold { get { return _costGold; } set { _costGold = value; } }


        public ResRetreatInfoMessage()
        {
        }

        protected override bool writing()
        {
            writeInt(notifyType);
            writeInt(offlineCount);
            writeLong(curExp);
            writeInt(costGold);
            return true;
        }

        public override int getId()
        {
            return 150201;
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
            notifyType = readInt();
            offlineCount = readInt();
            curExp = readLong();
            costGold = readInt();
            return true;
        }
    }
}
