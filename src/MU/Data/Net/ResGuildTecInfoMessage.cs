/*
 * Message carrying seven ints: base values for hp and defence, an attack pair given as a low and
 * an up value, then three skill ids named for hp, defence and attack. writing sends them in
 * declaration order and reading assigns them back in the same order, so both methods and the other
 * side must agree on this sequence. getId returns the fixed type identifier.
 */
namespace MU.Data.Net
{
    public class ResGuildTecInfoMessage : Message
    {
        private int _baseHp;
        private int _baseDefence;
        /// <summary>
        /// Forms a pair with baseAttackUp. Both are carried as independent ints, and nothing here
        /// relates one value to the other.
        /// </summary>
        private int _baseAttackLow;
        private int _baseAttackUp;
        private int _hpSkillId;
        private int _defenceSkillId;
        private int _attackSkillId;
        public ResGuildTecInfoMessage()
        {
        }

        public int baseHp
        {
            get
            {
                return _baseHp;
            }
            set
            {
                _baseHp = value;
            }
        }

        public int baseDefence
        {
            get
            {
                return _baseDefence;
            }
            set
            {
                _baseDefence = value;
            }
        }

        public int baseAttackLow
        {
            get
            {
                return _baseAttackLow;
            }
            set
            {
                _baseAttackLow = value;
            }
        }

        public int baseAttackUp
        {
            get
            {
                return _baseAttackUp;
            }
            set
            {
                _baseAttackUp = value;
            }
        }

        public int hpSkillId
        {
            get
            {
                return _hpSkillId;
            }
            set
            {
                _hpSkillId = value;
            }
        }

        public int defenceSkillId
        {
            get
            {
                return _defenceSkillId;
            }
            set
            {
                _defenceSkillId = value;
            }
        }

        public int attackSkillId
        {
            get
            {
                return _attackSkillId;
            }
            set
            {
                _attackSkillId = value;
            }
        }

        protected override bool writing()
        {
            // All seven values are fixed-width ints, so the payload is always seven ints long
            // whatever the values. Each write position matches one read in reading.
            writeInt(baseHp);
            writeInt(baseDefence);
            writeInt(baseAttackLow);
            writeInt(baseAttackUp);
            writeInt(hpSkillId);
            writeInt(defenceSkillId);
            writeInt(attackSkillId);
            return true;
        }
        public override int getId()
        {
            return 730319;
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
            // Assigns through the public setters in the same sequence as writing. Reordering any
            // line here would move values into the wrong properties, because every slot is the
            // same width.
            baseHp = readInt();
            baseDefence = readInt();
            baseAttackLow = readInt();
            baseAttackUp = readInt();
            hpSkillId = readInt();
            defenceSkillId = readInt();
            attackSkillId = readInt();
            return true;
        }

    }
}
