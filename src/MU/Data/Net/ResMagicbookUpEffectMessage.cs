/*
 * Carries an int skillId and an int skillLv under id 610007. writing() sends skillId then skillLv,
 * and reading() mirrors that order.
 */
namespace MU.Data.Net
{
    public class ResMagicbookUpEffectMessage : Message
    {
        private int _skillId;
        private int _skillLv;
        public ResMagicbookUpEffectMessage() { }
        public int skillId
        {
            get
            {
                return (_skillId);
            }
            set
            {
                _skillId = value;
            }
        }
        public int skillLv
        {
            get
            {
                return (_skillLv);
            }
            set
            {
                _skillLv = value;
            }
        }
        public override int getId()
        {
            return 610007;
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
        /// Both values are ints, so their positions alone decide which property gets which number.
        /// A stream of 12 then 3 yields skillId 12 and skillLv 3.
        /// </summary>
        protected override bool reading()
        {
            skillId = readInt();
            skillLv = readInt();
            return true;
        }
        protected override bool writing()
        {
            writeInt(skillId);
            writeInt(skillLv);
            return true;
        }
    }
}
