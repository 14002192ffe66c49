/*
 * Carries a server activity panel: the activity identity and window as four ints, three bools for
 * the bonuses in force, and two int rates. writing and reading share the layout of four ints,
 * three bools and two ints. getId returns the constant, and getQueue and getServer return null.
 * Since the three bools sit side by side, reordering them in one method only would silently swap
 * their meanings.
 */
namespace MU.Data.Net
{
    public class ResActivityLoginServerPanelMessage : Message
    {
        // ---------------------------------------
        private int _activityId;
        private int _typeId;
        private int _startTimestamp;
        private int _endTimestamp;
        private bool _hasBossCD;
        private bool _hasExpBuff;
        private bool _hasDungeonExp;
        private int _expBuffRate;
        private int _dungeonExpRate;

        //----------------------------------------
        public ResActivityLoginServerPanelMessage()
        {

        }

        /// <summary>
        /// 172 xue猎人（boss猎杀）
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
        /// 没吃boss cd
        /// </summary>
        public bool hasBossCD
        {
            get { return _hasBossCD; }
            set { _hasBossCD = value; }
        }

        /// <summary>
        /// 有经验加成
        /// </summary>
        public bool hasExpBuff
        {
            get { return _hasExpBuff; }
            set { _hasExpBuff = value; }
        }

        /// <summary>
        /// 副本经验加成
        /// </summary>
        public bool hasDungeonExp
        {
            get { return _hasDungeonExp; }
            set { _hasDungeonExp = value; }
        }

        public int expBuffRate
        {
            get { return _expBuffRate; }
            set { _expBuffRate = value; }
        }

        public int dungeonExpRate
        {
            get { return _dungeonExpRate; }
            set { _dungeonExpRate = value; }
        }

        //------------------------------------------
        protected override bool writing()
        {
            writeInt(activityId);
            writeInt(typeId);
            writeInt(startTimestamp);
            writeInt(endTimestamp);
            // The three flags go out as consecutive bools in the order boss CD, exp buff, dungeon
            // exp, directly after the timestamps.
            writeBool(hasBossCD);
            writeBool(hasExpBuff);
            writeBool(hasDungeonExp);
            // Both rates are sent whatever the flags hold. expBuffRate travels separately from
            // hasExpBuff, and no code here ties the two together.
            writeInt(expBuffRate);
            writeInt(dungeonExpRate);
            return true;
        }

        public override int getId()
        {	//122203
            return 122203;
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
            activityId = readInt();
            typeId = readInt();
            startTimestamp = readInt();
            endTimestamp = readInt();
            // reading switches from readInt to readBool here, after the fourth int, and goes back
            // to readInt for the two rates after the third bool.
            hasBossCD = readBool();
            hasExpBuff = readBool();
            hasDungeonExp = readBool();
            expBuffRate = readInt();
            dungeonExpRate = readInt();
            return true;
        }
    }
}
