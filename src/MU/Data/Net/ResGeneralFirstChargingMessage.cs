/*
 * Holds an activity id, an award byte and two int timestamps, and serializes them as int, byte,
 * int, int in that order; reading consumes the same sequence.
 */
namespace MU.Data.Net
{
    public class ResGeneralFirstChargingMessage : Message 
    {
        private int _activityId;

        /// <summary>
        /// A byte, so it holds 0 to 255 and takes one byte slot between the int fields.
        /// </summary>
        private byte _award;

        /// <summary>
        /// startTimestamp and endTimestamp are ints here, not longs like the time fields in several
        /// other messages of this set, and they are written with writeInt.
        /// </summary>
        private int _startTimestamp;

        private int _endTimestamp;

        /// <summary>
        /// 构造函数
        /// </summary>
        public ResGeneralFirstChargingMessage()
        {
        }

        public int activityId
        {
            get { return _activityId; }
            set
            {
                _activityId = value;
            }
        }

        public byte award
        {
            get { return _award; }
            set
            {
                _award = value;
            }
        }

        public int startTimestamp
        {
            get { return _startTimestamp; }
            set
            {
                _startTimestamp = value;
            }
        }

        public int endTimestamp
        {
            get { return _endTimestamp; }
            set
            {
                _endTimestamp = value;
            }
        }

        /// <summary>
        /// The byte sits between ints, so reading must call readByte at exactly the second position
        /// to keep the timestamps aligned.
        /// </summary>
        protected override bool writing()
        {
            this.writeInt(this.activityId);
            this.writeByte(this.award);
            this.writeInt(this.startTimestamp);
            this.writeInt(this.endTimestamp);

            return true;
        }

        public override int getId()
        {
            return 700102;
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
            this.activityId = this.readInt();
            this.award = this.readByte();
            this.startTimestamp = this.readInt();
            this.endTimestamp = this.readInt();

            return true;
        }
    }

}
