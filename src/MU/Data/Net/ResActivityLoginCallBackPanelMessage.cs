/*
 * Carries the state of a call-back activity panel: the activity identity and window, recall counts
 * and a recall code, two flags, and activity-day figures with a world level. writing and reading
 * share one fixed layout of six ints, then two bools, then four ints, for twelve fields in all.
 * getId returns the constant, and getQueue and getServer return null. Because most fields are ints
 * of equal width, a change in order is not detected; it just moves values into the wrong
 * properties.
 */
namespace MU.Data.Net
{
    public class ResActivityLoginCallBackPanelMessage : Message
    {
        // ---------------------------------------
        private int _activityId;
        private int _typeId;
        private int _startTimestamp;
        private int _endTimestamp;
        private int _hasCalledNum;
        private int _callBackSN;
        /// <summary>
        /// Both flags are bools, while the remarks on their properties describe them with the
        /// values 0 and 1.
        /// </summary>
        private bool _first;
        private bool _hasReceivedCalledBackReward;
        private int _activeDays;
        private int _needActiveDays;
        private int _activeDayLimit;
        private int _worldLevel;

        //----------------------------------------
        public ResActivityLoginCallBackPanelMessage()
        {

        }

        /// <summary>
        /// 187 回流召集【召回码】              
        /// </summary>
        public int activityId
        {
            get { return _activityId; }
            set { _activityId = value; }
        }

        /// <summary>
        /// 活动类型id
        /// </summary>
        public int typeId
        {
            get { return _typeId; }
            set { _typeId = value; }
        }

        /// <summary>
        /// 活动开始时间时间点
        /// </summary>
        public int startTimestamp
        {
            get { return _startTimestamp; }
            set { _startTimestamp = value; }
        }

        /// <summary>
        /// 活动关闭时间点
        /// </summary>
        public int endTimestamp
        {
            get { return _endTimestamp; }
            set { _endTimestamp = value; }
        }

        /// <summary>
        /// 已经成功召回人数
        /// </summary>
        public int hasCalledNum
        {
            get { return _hasCalledNum; }
            set { _hasCalledNum = value; }
        }

        /// <summary>
        /// 召回码
        /// </summary>
        public int callBackSN
        {
            get { return _callBackSN; }
            set { _callBackSN = value; }
        }

        /// <summary>
        /// 0表示已经填写，1表示未填写召集码
        /// </summary>
        public bool first
        {
            get { return _first; }
            set { _first = value; }
        }

        /// <summary>
        /// 0表示已经领取，1表示未领取
        /// </summary>
        public bool hasReceivedCalledBackReward
        {
            get { return _hasReceivedCalledBackReward; }
            set { _hasReceivedCalledBackReward = value; }
        }

        public int activeDays
        {
            get { return _activeDays; }
            set { _activeDays = value; }
        }

        public int needActiveDays
        {
            get { return _needActiveDays; }
            set { _needActiveDays = value; }
        }

        /// <summary>
        /// 召回人活跃时间限制
        /// </summary>
        public int activeDayLimit
        {
            get { return _activeDayLimit; }
            set { _activeDayLimit = value; }
        }

        public int worldLevel
        {
            get { return _worldLevel; }
            set { _worldLevel = value; }
        }

        //------------------------------------------
        protected override bool writing()
        {
            // Fields go out in declaration order. The first six ints cover identity, window,
            // recall count and recall code.
            writeInt(activityId);
            writeInt(typeId);
            writeInt(startTimestamp);
            writeInt(endTimestamp);
            writeInt(hasCalledNum);
            writeInt(callBackSN);
            // The two bools sit between the sixth and seventh ints, so reading switches to
            // readBool at exactly this point.
            writeBool(first);
            writeBool(hasReceivedCalledBackReward);
            // The last four ints give the activity-day figures and the world level. They travel as
            // separate values, and this class does not compare or combine them.
            writeInt(activeDays);
            writeInt(needActiveDays);
            writeInt(activeDayLimit);
            writeInt(worldLevel);
            return true;
        }

        public override int getId()
        {	//122204
            // Uses a 1222xx id, like the other login-activity responses in this group, which
            // return 122201, 122202, 122203, 122208 and 122210.
            return 122204;
        }

        public string getQueue()
        {
            return null;
        }

        public string getServer()
        {
            return null;
        }

        /// <summary>
        /// Must follow writing's layout exactly. Inserting a field means putting it at the same
        /// position here and in writing.
        /// </summary>
        protected override bool reading()
        {
            activityId = readInt();
            typeId = readInt();
            startTimestamp = readInt();
            endTimestamp = readInt();
            hasCalledNum = readInt();
            callBackSN = readInt();
            first = readBool();
            hasReceivedCalledBackReward = readBool();
            activeDays = readInt();
            needActiveDays = readInt();
            activeDayLimit = readInt();
            worldLevel = readInt();
            return true;
        }
    }
}
