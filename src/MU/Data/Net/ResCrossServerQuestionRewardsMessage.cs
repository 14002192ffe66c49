/*
 * Pairs a stage int with a rewards string and serializes them as one int followed by one string;
 * reading takes them back in that order.
 */
namespace MU.Data.Net
{
    public class ResCrossServerQuestionRewardsMessage : Message 
    {
        private int _stage;

        /// <summary>
        /// rewards is held as a single string, not a list, and is passed as is to writeString.
        /// </summary>
        private string _rewards;

        /// <summary>
        /// 构造函数
        /// </summary>
        public ResCrossServerQuestionRewardsMessage()
        {
        }

        public int stage
        {
            get { return _stage; }
            set
            {
                _stage = value;
            }
        }

        public string rewards
        {
            get { return _rewards; }
            set
            {
                _rewards = value;
            }
        }

        /// <summary>
        /// Returns true unconditionally after writing the int and then the string.
        /// </summary>
        protected override bool writing()
        {
            this.writeInt(this.stage);
            this.writeString(this.rewards);

            return true;
        }

        /// <summary>
        /// Returns a constant id shared by every instance.
        /// </summary>
        public override int getId()
        {
            return 700128;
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
            this.stage = this.readInt();
            this.rewards = this.readString();

            return true;
        }
    }

}
