/*
 * Holds one record's group, count, cooldown, best exp, completion flag and wasCount, and moves
 * them to and from a stream through the Bean base's typed read and write calls. Values are matched
 * by position alone, so writing and reading must list the same fields in the same order with the
 * same types.
 */
namespace MU.Data.Net
{
    public class RecordBean : Bean
    {
        private int _q_group;

        private int _count;

        private int _cooldown;

        private long _bestExp;
        private bool _isComplete;
        /// <summary>
        /// Unlike the other values, this is a plain public field, but it is still serialized, as
        /// the last value in both directions.
        /// </summary>
        public int wasCount;
        public RecordBean()
        {
        }

        public int q_group
        {
            get
            {
                return this._q_group;
            }
            set
            {
                this._q_group = value;
            }
        }

        public int count
        {
            get
            {
                return this._count;
            }
            set
            {
                this._count = value;
            }
        }

        public int cooldown
        {
            get
            {
                return this._cooldown;
            }
            set
            {
                this._cooldown = value;
            }
        }

        public long bestExp
        {
            get
            {
                return this._bestExp;
            }
            set
            {
                this._bestExp = value;
            }
        }

        public bool isComplete
        {
            get
            {
                return this._isComplete;
            }
            set
            {
                this._isComplete = value;
            }
        }


        protected override bool writing()
        {
            this.writeInt(this.q_group);
            this.writeInt(this.count);
            this.writeInt(this.cooldown);
            // bestExp is the only 64-bit value, so it goes through writeLong while the other
            // numbers use writeInt.
            this.writeLong(this.bestExp);
            this.writeBool(this.isComplete);
            this.writeInt(this.wasCount);
            // Always reports success.
            return true;
        }

        /// <summary>
        /// Mirrors writing step by step. Any new field must go at the same position in both
        /// methods, or every value after it is read as the wrong field.
        /// </summary>
        protected override bool reading()
        {
            this.q_group = this.readInt();
            this.count = this.readInt();
            this.cooldown = this.readInt();
            this.bestExp = this.readLong();
            this.isComplete = this.readBool();
            this.wasCount = this.readInt();
            return true;
        }
    }
}
