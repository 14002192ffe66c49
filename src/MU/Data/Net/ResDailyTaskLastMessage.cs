
/*
 * Response message with the last daily-task settlement state, under id 120120. After type, the
 * accepted count, ring and position, it adds the int extraDailyReward, then two bools,
 * hasExtraReward and isLogin, and ends with the nested DailyTaskInfo. It shares field names with
 * ResDailyTaskChangeMessage but not its layout, so a parser for one cannot read the other.
 */
namespace MU.Data.Net
{  
    public class ResDailyTaskLastMessage : Message
    {
        private byte _type;

        public byte type
        {
            get { return _type;}
            set { _type= value;}
        }

        private int _dailyTaskAcceptedCount;

        /// <summary>
        /// 当天已经接受的任务
        /// </summary>
        public int dailyTaskAcceptedCount
        {
            get { return _dailyTaskAcceptedCount;}
            set { _dailyTaskAcceptedCount= value;}
        }

        private byte _ring;

        public byte ring
        {
            get { return _ring;}
            set { _ring= value;}
        }

        private byte _currIndexInRing;

        /// <summary>
        /// 当前一轮中的位置(从1开始)
        /// </summary>
        public byte currIndexInRing
        {
            get { return _currIndexInRing;}
            set { _currIndexInRing= value;}
        }

        /// <summary>
        /// This field is described as a yes/no value, but it is an int and travels through writeInt
        /// and readInt, taking the int width rather than a bool.
        /// </summary>
        private int _extraDailyReward;

        /// <summary>
        /// 是否可以领取每日额外奖励
        /// </summary>
        public int extraDailyReward
        {
            get { return _extraDailyReward;}
            set { _extraDailyReward= value;}
        }

        private bool _hasExtraReward;

        /// <summary>
        /// 是否已经领取奖励
        /// </summary>
        public bool hasExtraReward
        {
            get { return _hasExtraReward;}
            set { _hasExtraReward= value;}
        }

        private bool _isLogin;

        /// <summary>
        /// 仅用于回复上次结算信息是否是登录的结算
        /// </summary>
        public bool isLogin
        {
            get { return _isLogin;}
            set { _isLogin= value;}
        }

        private DailyTaskInfo _info;

        /// <summary>
        /// 当前接受的任务
        /// </summary>
        public DailyTaskInfo info
        {
            get { return _info;}
            set { _info= value;}
        }

        /// <summary>
        /// The two bools follow the int in the order hasExtraReward then isLogin. reading must take
        /// them in that order, because both have the same type and a swap would go unnoticed.
        /// </summary>
        protected override bool writing()
        {
            writeByte(type);
            writeInt(dailyTaskAcceptedCount);
            writeByte(ring);
            writeByte(currIndexInRing);
            writeInt(extraDailyReward);
            writeBool(hasExtraReward);
            writeBool(isLogin);
            writeBean(info);
            return true;
        }

		public override int getId()
		{
		    return 120120;
		}

		public string getQueue() {
		    return null;
		}

		public string getServer() {
		    return null;
		}

		protected override bool reading()
		{
		    type = readByte();
		    dailyTaskAcceptedCount = readInt();
		    ring = readByte();
		    currIndexInRing = readByte();
		    extraDailyReward = readInt();
		    hasExtraReward = readBool();
		    isLogin = readBool();
		    // DailyTaskInfo is consumed last, matching writeBean(info) as the final write.
		    info = this.readBean<DailyTaskInfo>() ;
		    return true;
		}
    }
}
