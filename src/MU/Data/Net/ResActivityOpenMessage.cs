/*
 * Pairs an activity id with an isOpen flag and serializes them as one int followed by one bool
 * through the base Message helpers; reading consumes them in that same order.
 */
namespace MU.Data.Net
{
    public class ResActivityOpenMessage : Message 
    {
        private int _activityId;

        private bool _isOpen;

        /// <summary>
        /// 构造函数
        /// </summary>
        public ResActivityOpenMessage()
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

        public bool isOpen
        {
            get { return _isOpen; }
            set
            {
                _isOpen = value;
            }
        }

        /// <summary>
        /// Returns true unconditionally. The int must precede the bool to match the order used by
        /// reading.
        /// </summary>
        protected override bool writing()
        {
            this.writeInt(this.activityId);
            this.writeBool(this.isOpen);

            return true;
        }

        /// <summary>
        /// Returns the same constant id for every instance.
        /// </summary>
        public override int getId()
        {
            return 700005;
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
            this.isOpen = this.readBool();

            return true;
        }
    }

}
