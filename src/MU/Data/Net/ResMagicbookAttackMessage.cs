/*
 * Holds two long ids, playerId and targetId, and an int skillId under id 600034. writing() emits
 * them in that order and reading() fills them back in the same order.
 */
namespace MU.Data.Net
{
    public class ResMagicbookAttackMessage : Message
    {
        private long _playerId;
        private long _targetId;
        private int _skillId;
        public ResMagicbookAttackMessage() { }
        public long playerId
        {
            get
            {
                return (_playerId);
            }
            set
            {
                _playerId = value;
            }
        }
        public long targetId
        {
            get
            {
                return (_targetId);
            }
            set
            {
                _targetId = value;
            }
        }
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
        public override int getId()
        {
            return 600034;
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
        /// The two longs are read before the int. Because playerId and targetId share a type,
        /// swapping their reads would raise no error but would exchange the two ids.
        /// </summary>
        protected override bool reading()
        {
            playerId = readLong();
            targetId = readLong();
            skillId = readInt();
            return true;
        }
        protected override bool writing()
        {
            writeLong(playerId);
            writeLong(targetId);
            writeInt(skillId);
            return true;
        }
    }
}
