
/*
 * Response message that reports a daily-task state change under id 120105. It carries a type byte,
 * the accepted count, the ring and position bytes, an extra-reward flag and the current
 * DailyTaskInfo. The DailyTaskInfo is nested through writeBean and read back with
 * readBean<DailyTaskInfo>. writing and reading walk the fields in the same order with the nested
 * bean last, so its own layout follows straight after the fixed-width fields.
 */
namespace MU.Data.Net
{  
    public class ResDailyTaskChangeMessage : Message
    {
        private byte _type;

        /// <summary>
        /// 1 跑环完成时，2.每日完成时，3.每日核对，4.跑环核对
        /// </summary>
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

        /// <summary>
        /// 轮
        /// </summary>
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

        private bool _hasExtraReward;

        /// <summary>
        /// 是否有每日额外奖励
        /// </summary>
        public bool hasExtraReward
        {
            get { return _hasExtraReward;}
            set { _hasExtraReward= value;}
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
        /// ring and currIndexInRing are bytes, so each holds 0 to 255 on the wire.
        /// dailyTaskAcceptedCount is a full int.
        /// </summary>
        protected override bool writing()
        {
            writeByte(type);
            writeInt(dailyTaskAcceptedCount);
            writeByte(ring);
            writeByte(currIndexInRing);
            // The bool sits between the last byte and the nested bean. Moving it would shift where
            // the bean's data starts.
            writeBool(hasExtraReward);
            writeBean(info);
            return true;
        }

		public override int getId()
		{
		    return 120105;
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
		    hasExtraReward = readBool();
		    // The nested task is read last, to mirror writeBean(info) at the end of writing.
		    info = this.readBean<DailyTaskInfo>() ;
		    return true;
		}
    }
}
