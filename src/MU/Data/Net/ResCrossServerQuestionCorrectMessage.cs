/*
 * Holds three ints (questionId, playerLeftChance and questionLeftChance) and writes and reads them
 * in exactly that order through the base Message helpers.
 */
namespace MU.Data.Net
{
    public class ResCrossServerQuestionCorrectMessage : Message 
    {
        private int _questionId;

        private int _playerLeftChance;

        /// <summary>
        /// Sits after playerLeftChance in this layout, whereas ResCrossServerQuestionMessage places
        /// questionLeftChance earlier; each class keeps its own field order.
        /// </summary>
        private int _questionLeftChance;

        /// <summary>
        /// 构造函数
        /// </summary>
        public ResCrossServerQuestionCorrectMessage()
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

        public int playerLeftChance
        {
            get { return _playerLeftChance; }
            set
            {
                _playerLeftChance = value;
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
        /// These are three consecutive ints with no tags, so position alone identifies each value,
        /// and reading must follow the same sequence.
        /// </summary>
        protected override bool writing()
        {
            this.writeInt(this.questionId);
            this.writeInt(this.playerLeftChance);
            this.writeInt(this.questionLeftChance);

            return true;
        }

        /// <summary>
        /// Returns the same constant id for every instance.
        /// </summary>
        public override int getId()
        {
            return 700139;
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
            this.playerLeftChance = this.readInt();
            this.questionLeftChance = this.readInt();

            return true;
        }
    }

}
