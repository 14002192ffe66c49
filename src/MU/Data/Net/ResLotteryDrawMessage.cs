/*
 * Holds an activity id, an awardId and an awwsome flag, and serializes them as two ints followed
 * by a bool; reading consumes them in that order.
 */
namespace MU.Data.Net
{
    public class ResLotteryDrawMessage : Message 
    {
        private int _activityId;

        private int _awardId;

        private bool _awwsome;

        /// <summary>
        /// 构造函数
        /// </summary>
        public ResLotteryDrawMessage()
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

        public int awardId
        {
            get { return _awardId; }
            set
            {
                _awardId = value;
            }
        }

        public bool awwsome
        {
            get { return _awwsome; }
            set
            {
                _awwsome = value;
            }
        }

        /// <summary>
        /// The two ints come before the bool. activityId and awardId share a type, so swapping them
        /// in one method alone would silently exchange their values.
        /// </summary>
        protected override bool writing()
        {
            this.writeInt(this.activityId);
            this.writeInt(this.awardId);
            this.writeBool(this.awwsome);

            return true;
        }

        /// <summary>
        /// Returns the same constant id for every instance of this class.
        /// </summary>
        public override int getId()
        {
            return 814201;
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
            this.awardId = this.readInt();
            this.awwsome = this.readBool();

            return true;
        }
    }

}
