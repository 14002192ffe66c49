/*
 * Bean describing one grade entry: an int grade, a byte status and an int avaliableCount, written
 * and read in that order. ResGradeRewardInfoMessage serializes a list of these.
 */
using MU.Data.Net;
namespace MU.Data.Net
{
    public class GradeRewardInfo : Bean
    {
        private int _grade;
        /// <summary>
        /// status is a byte, so it holds only 0 to 255.
        /// </summary>
        private byte _status;
        private int _avaliableCount;

        public GradeRewardInfo()
        {
        }

        public int grade
        {
            get
            {
                return this._grade;
            }
            set
            {
                this._grade = value;
            }
        }

        public byte status
        {
            get
            {
                return this._status;
            }
            set
            {
                this._status = value;
            }
        }

        public int avaliableCount
        {
            get
            {
                return this._avaliableCount;
            }
            set
            {
                this._avaliableCount = value;
            }
        }

        /// <summary>
        /// The byte-sized status sits between the two ints; reading must mirror this order or
        /// avaliableCount would take in misaligned data.
        /// </summary>
        protected override bool writing()
        {
            base.writeInt(this.grade);
            base.writeByte(this.status);
            base.writeInt(this.avaliableCount);
            return true;
        }

        protected override bool reading()
        {
            this.grade = base.readInt();
            this.status = base.readByte();
            this.avaliableCount = base.readInt();
            return true;
        }
    }
}
