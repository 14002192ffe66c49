/*
 * Holds a questionId and a questionLeftChance, both ints, and serializes them as two ints in that
 * order; reading restores them in the same order.
 */
namespace MU.Data.Net
{
    public class ResCrossServerQuestionChanceMessage : Message 
    {
        private int _questionId;

        private int _questionLeftChance;

        /// <summary>
        /// 构造函数
        /// </summary>
        public ResCrossServerQuestionChanceMessage()
        {
        }

        public int questionId
        {
            get { return _questionId; }
            set
            {
                _questionId = value;
            }
        }

        public int questionLeftChance
        {
            get { return _questionLeftChance; }
            set
            {
                _questionLeftChance = value;
            }
        }

        /// <summary>
        /// The order questionId then questionLeftChance is the layout reading relies on. Both are
        /// ints, so a swap in one method would not fail but would exchange the values.
        /// </summary>
        protected override bool writing()
        {
            this.writeInt(this.questionId);
            this.writeInt(this.questionLeftChance);

            return true;
        }

        /// <summary>
        /// Returns a constant id for all instances.
        /// </summary>
        public override int getId()
        {
            return 700130;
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
            this.questionId = this.readInt();
            this.questionLeftChance = this.readInt();

            return true;
        }
    }

}
