/*
 * Holds a stage and a leftSeconds value, both ints, and serializes them as two ints in that order;
 * reading restores them in the same order.
 */
namespace MU.Data.Net
{
    public class ResCrossServerQuestionStageMessage : Message 
    {
        private int _stage;

        private int _leftSeconds;

        /// <summary>
        /// 构造函数
        /// </summary>
        public ResCrossServerQuestionStageMessage()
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

        public int leftSeconds
        {
            get { return _leftSeconds; }
            set
            {
                _leftSeconds = value;
            }
        }

        /// <summary>
        /// Both values are untagged ints, so the stage-then-leftSeconds order is the only thing
        /// that tells them apart when read.
        /// </summary>
        protected override bool writing()
        {
            this.writeInt(this.stage);
            this.writeInt(this.leftSeconds);

            return true;
        }

        /// <summary>
        /// Returns the same constant id for all instances.
        /// </summary>
        public override int getId()
        {
            return 700127;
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
            this.leftSeconds = this.readInt();

            return true;
        }
    }

}
