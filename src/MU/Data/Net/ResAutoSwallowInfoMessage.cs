/*
 * Carries five integers under id 600040: addExp, addLevel, addAttackMin, addAttackMax and
 * equipSize. reading() and writing() handle them in one fixed order, so the declaration order of
 * the calls is the wire format.
 */
namespace MU.Data.Net
{
    public class ResAutoSwallowInfoMessage : Message
    {
        private int _addExp;
        private int _addLevel;
        private int _addAttackMin;
        private int _addAttackMax;
        private int _equipSize;
        public ResAutoSwallowInfoMessage() { }
        public int addExp
        {
            get
            {
                return (_addExp);
            }
            set
            {
                _addExp = value;
            }
        }
        public int addLevel
        {
            get
            {
                return (_addLevel);
            }
            set
            {
                _addLevel = value;
            }
        }
        public int addAttackMin
        {
            get
            {
                return (_addAttackMin);
            }
            set
            {
                _addAttackMin = value;
            }
        }
        public int addAttackMax
        {
            get
            {
                return (_addAttackMax);
            }
            set
            {
                _addAttackMax = value;
            }
        }
        public int equipSize
        {
            get
            {
                return (_equipSize);
            }
            set
            {
                _equipSize = value;
            }
        }
        public override int getId()
        {
            return 600040;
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
        /// This order must match writing() exactly: addExp, addLevel, addAttackMin, addAttackMax,
        /// equipSize. All five are ints, so swapping two reads raises no error but quietly puts
        /// each value in the other's property. For example, a stream of 100, 1, 5, 9, 3 gives
        /// addExp 100, addLevel 1, addAttackMin 5, addAttackMax 9 and equipSize 3.
        /// </summary>
        protected override bool reading()
        {
            addExp = readInt();
            addLevel = readInt();
            addAttackMin = readInt();
            addAttackMax = readInt();
            equipSize = readInt();
            return true;
        }
        protected override bool writing()
        {
            writeInt(addExp);
            writeInt(addLevel);
            writeInt(addAttackMin);
            writeInt(addAttackMax);
            writeInt(equipSize);
            return true;
        }
    }
}
