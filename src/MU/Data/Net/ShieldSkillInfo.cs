/*
 * Holds an int id and an int level as a Bean, written and read in that order; none of the messages
 * here embed it.
 */
using MU.Data.Net;

namespace MU.Data.Net
{
    public class ShieldSkillInfo : Bean
    {
        private int _id;
        private int _level;

        public ShieldSkillInfo() { }

        public int id
        {
            get { return _id; }
            set { _id = value; }
        }

        public int level
        {
            get { return _level; }
            set { _level = value; }
        }

        protected override bool writing()
        {
            writeInt(this.id);
            writeInt(this.level);
            return true;
        }

        /// <summary>
        /// Both fields are ints, so a mismatched order would not fail; it would only swap the
        /// values.
        /// </summary>
        protected override bool reading()
        {
            this.id = this.readInt();
            this.level = this.readInt();
            return true;
        }
    }

}
