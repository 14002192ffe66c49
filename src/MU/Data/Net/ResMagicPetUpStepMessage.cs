/*
 * Carries three ints under id 600043: type, step and stepExp. writing() sends them in that order
 * and reading() reads them back in the same order.
 */
namespace MU.Data.Net
{
    public class ResMagicPetUpStepMessage : Message
    {
        private int _type;
        private int _step;
        private int _stepExp;
        public ResMagicPetUpStepMessage() { }
        public int type
        {
            get
            {
                return (_type);
            }
            set
            {
                _type = value;
            }
        }
        public int step
        {
            get
            {
                return (_step);
            }
            set
            {
                _step = value;
            }
        }
        public int stepExp
        {
            get
            {
                return (_stepExp);
            }
            set
            {
                _stepExp = value;
            }
        }
        public override int getId()
        {
            return 600043;
        }
        public string getQueue()
        {
            return null;
        }
        public string getServer()
        {
            return null;
        }
        /// <summary>
        /// All three fields are ints, so position alone ties each value to its property. For
        /// example, a stream of 1, 4, 250 gives type 1, step 4 and stepExp 250.
        /// </summary>
        protected override bool reading()
        {
            type = readInt();
            step = readInt();
            stepExp = readInt();
            return true;
        }
        protected override bool writing()
        {
            writeInt(type);
            writeInt(step);
            writeInt(stepExp);
            return true;
        }
    }
}
