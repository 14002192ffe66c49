/*
 * Holds a question snapshot of four ints (questionId, questionLeftChance, questionLeftSeconds and
 * playerLeftChance) plus an answered flag, and serializes them in that order with the bool last.
 * reading consumes the same sequence, so both methods must be edited together when a field is
 * added or moved.
 */
namespace MU.Data.Net
{
    public class ResCrossServerQuestionMessage : Message 
    {
        private int _questionId;

        private int _questionLeftChance;

        private int _questionLeftSeconds;

        private int _playerLeftChance;

        /// <summary>
        /// The only bool in the message. It is written with writeBool after the four ints and read
        /// back with readBool at the same position.
        /// </summary>
        private bool _answered;

        /// <summary>
        /// 构造函数
        /// </summary>
        public ResCrossServerQuestionMessage()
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

        public int questionLeftSeconds
        {
            get { return _questionLeftSeconds; }
            set
            {
                _questionLeftSeconds = value;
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

        public bool answered
        {
            get { return _answered; }
            set
            {
                _answered = value;
            }
        }

        /// <summary>
        /// The four ints share one type, so an order mismatch with reading would not fail but would
        /// shift values, for example putting questionLeftSeconds into playerLeftChance.
        /// </summary>
        protected override bool writing()
        {
            this.writeInt(this.questionId);
            this.writeInt(this.questionLeftChance);
            this.writeInt(this.questionLeftSeconds);
            this.writeInt(this.playerLeftChance);
            this.writeBool(this.answered);

            return true;
        }

        /// <summary>
        /// Returns the same constant id for every instance.
        /// </summary>
        public override int getId()
        {
            return 700126;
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
            this.questionLeftSeconds = this.readInt();
            this.playerLeftChance = this.readInt();
            this.answered = this.readBool();

            return true;
        }
    }

}
