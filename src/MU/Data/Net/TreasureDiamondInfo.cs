/*
 * Holds three ints, level, step and exp, and writes and reads them in that order. The ring
 * response messages embed it through writeBean and readBean.
 */
namespace MU.Data.Net
{
    ///<summary>
    ///戒指
    ///
    ///
    ///@version generate
    ///</summary>
    public class TreasureDiamondInfo : Bean
    {
        ///<summary>
        ///等级
        ///</summary>
        private int _level;
        ///<summary>
        ///阶数
        ///</summary>
        private int _step;
        ///<summary>
        ///经验
        ///</summary>
        private int _exp;

        public int level
        {
            get
            {
                return this._level;
            }
            set
            {
                this._level = value;
            }
        }

        public int step
        {
            get
            {
                return this._step;
            }
            set
            {
                this._step = value;
            }
        }

        public int exp
        {
            get
            {
                return this._exp;
            }
            set
            {
                this._exp = value;
            }
        }

        /// <summary>
        /// All three fields are ints. If they were reordered on only one side, the payload would
        /// decode without error, but the values would move between fields.
        /// </summary>
        protected override bool writing()
        {

            writeInt(level);
            writeInt(step);
            writeInt(exp);

            return true;
        }

        protected override bool reading()
        {

            // Must match writing's order: level, then step, then exp.
            level = readInt();
            step = readInt();
            exp = readInt();

            return true;
        }
    }
}
