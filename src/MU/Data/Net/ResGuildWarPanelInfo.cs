/*
 * Carries two integers, defendOrAssault and stage, followed by four pairs of 64-bit values, each a
 * current amount and its Max counterpart: leftDoor, rightDoor, middle and boss. writing and
 * reading walk the ten fields in the same order, two ints and then eight longs, with each value
 * directly followed by its Max.
 */
using System;

namespace MU.Data.Net
{
    public class ResGuildWarPanelInfo : Message
    {
        /// <summary>
        /// defendOrAssault is an Int32 passed through unchanged; this class does not restrict it to
        /// particular values.
        /// </summary>
        private Int32 _defendOrAssault;
        private Int32 _stage;
        /// <summary>
        /// No relation between a value and its Max is enforced here; both are serialized exactly as
        /// set, so leftDoor 120 with leftDoorMax 100, for example, goes out as is.
        /// </summary>
        private Int64 _leftDoor;
        private Int64 _leftDoorMax;
        private Int64 _rightDoor;
        private Int64 _rightDoorMax;
        private Int64 _middle;
        private Int64 _middleMax;
        private Int64 _boss;
        private Int64 _bossMax;

        public ResGuildWarPanelInfo()
        {
        }

        public Int32 defendOrAssault
        {
            get { return _defendOrAssault; }
            set { _defendOrAssault = value; }
        }

        public Int32 stage
        {
            get { return _stage; }
            set { _stage = value; }
        }

        public Int64 leftDoor
        {
            get { return _leftDoor; }
            set { _leftDoor = value; }
        }

        public Int64 leftDoorMax
        {
            get { return _leftDoorMax; }
            set { _leftDoorMax = value; }
        }

        public Int64 rightDoor
        {
            get { return _rightDoor; }
            set { _rightDoor = value; }
        }

        public Int64 rightDoorMax
        {
            get { return _rightDoorMax; }
            set { _rightDoorMax = value; }
        }

        public Int64 middle
        {
            get { return _middle; }
            set { _middle = value; }
        }

        public Int64 middleMax
        {
            get { return _middleMax; }
            set { _middleMax = value; }
        }

        public Int64 boss
        {
            get { return _boss; }
            set { _boss = value; }
        }

        public Int64 bossMax
        {
            get { return _bossMax; }
            set { _bossMax = value; }
        }

        protected override bool writing()
        {
            this.writeInt(this.defendOrAssault);
            this.writeInt(this.stage);
            // The pairs are written value first and then Max, in the order left door, right door,
            // middle, boss; reading assigns in the same order, so the fourth long, for instance,
            // lands in rightDoorMax.
            this.writeLong(this.leftDoor);
            this.writeLong(this.leftDoorMax);
            this.writeLong(this.rightDoor);
            this.writeLong(this.rightDoorMax);
            this.writeLong(this.middle);
            this.writeLong(this.middleMax);
            this.writeLong(this.boss);
            this.writeLong(this.bossMax);

            return true;
        }

        public override int getId()
        {
            // Returns a fixed id distinct from those of the other message classes here.
            return 117210;
        }

        public String getQueue()
        {
            return null;
        }

        public String getServer()
        {
            return null;
        }

        protected override bool reading()
        {
            defendOrAssault = this.readInt();
            stage = this.readInt();
            leftDoor = this.readLong();
            leftDoorMax = this.readLong();
            rightDoor = this.readLong();
            rightDoorMax = this.readLong();
            middle = this.readLong();
            middleMax = this.readLong();
            boss = this.readLong();
            bossMax = this.readLong();

            return true;
        }
    }
}
