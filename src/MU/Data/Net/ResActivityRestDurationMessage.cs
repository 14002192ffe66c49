/*
 * Holds an activity id and a duration, both ints, and serializes them as two ints in that order;
 * reading restores them in the same order.
 */
namespace MU.Data.Net
{
    public class ResActivityRestDurationMessage : Message 
    {
        private int _activityId;

        private int _duration;

        /// <summary>
        /// 构造函数
        /// </summary>
        public ResActivityRestDurationMessage()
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

        public int duration
        {
            get { return _duration; }
            set
            {
                _duration = value;
            }
        }

        /// <summary>
        /// Writes activityId first and duration second. Swapping these lines without also swapping
        /// them in reading would exchange the two values when read back.
        /// </summary>
        protected override bool writing()
        {
            this.writeInt(this.activityId);
            this.writeInt(this.duration);

            return true;
        }

        /// <summary>
        /// Returns the same constant id for every instance.
        /// </summary>
        public override int getId()
        {
            return 700092;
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
            this.duration = this.readInt();

            return true;
        }
    }

}
