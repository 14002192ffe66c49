/*
 * Holds an activity id, a total score, a left-time value and the q_itemShow string, and converts
 * them through the base Message write and read helpers. writing emits the four fields in a fixed
 * order and reading consumes them in the same order, so the two methods must change together. Both
 * methods return true unconditionally.
 */
namespace MU.Data.Net
{
    public class ResActivityMagicianCeremondScoreSegmentMessage : Message 
    {
        private int _activityId;

        private int _totalScore;

        private int _leftTime;

        private string _q_itemShow;

        /// <summary>
        /// 构造函数
        /// </summary>
        public ResActivityMagicianCeremondScoreSegmentMessage()
        {
        }

        public int activityId
        {
            get { return _activityId; }
            set
            {
                _activityId = value;
            }
        }

        public int totalScore
        {
            get { return _totalScore; }
            set
            {
                _totalScore = value;
            }
        }

        public int leftTime
        {
            get { return _leftTime; }
            set
            {
                _leftTime = value;
            }
        }

        public string q_itemShow
        {
            get { return _q_itemShow; }
            set
            {
                _q_itemShow = value;
            }
        }

        /// <summary>
        /// The field order here is the serialized layout, three ints and then one string, and
        /// reading depends on exactly this sequence.
        /// </summary>
        protected override bool writing()
        {
            this.writeInt(this.activityId);
            this.writeInt(this.totalScore);
            this.writeInt(this.leftTime);
            this.writeString(this.q_itemShow);

            return true;
        }

        /// <summary>
        /// Returns the same constant id for every instance of this class.
        /// </summary>
        public override int getId()
        {
            return 700107;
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
            this.activityId = this.readInt();
            this.totalScore = this.readInt();
            this.leftTime = this.readInt();
            this.q_itemShow = this.readString();

            return true;
        }
    }

}
