/*
 * Transfers the integers rounds and status, a 64-bit endMillisTime and a boolean left, written and
 * read in that order.
 */
using System;

namespace MU.Data.Net
{
    public class ResLadderRoundsStateMessage : Message
    {
        private Int32 _rounds;
        private Int32 _status;
        /// <summary>
        /// endMillisTime is an Int64 passed through unchanged; this class does not convert it to
        /// any other time type.
        /// </summary>
        private Int64 _endMillisTime;
        private Boolean _left;

        public ResLadderRoundsStateMessage()
        {
        }

        public Int32 rounds
        {
            get { return _rounds; }
            set { _rounds = value; }
        }

        public Int32 status
        {
            get { return _status; }
            set { _status = value; }
        }

        public Int64 endMillisTime
        {
            get { return _endMillisTime; }
            set { _endMillisTime = value; }
        }

        /// <summary>
        /// left is the last field in both methods, so the final value read from the payload is
        /// always this boolean.
        /// </summary>
        public Boolean left
        {
            get { return _left; }
            set { _left = value; }
        }

        protected override bool writing()
        {
            this.writeInt(this.rounds);
            this.writeInt(this.status);
            this.writeLong(this.endMillisTime);
            this.writeBool(this.left);

            return true;
        }

        public override int getId()
        {
            // Returns a fixed id that no other message class in these files shares.
            return 812102;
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
            rounds = this.readInt();
            status = this.readInt();
            endMillisTime = this.readLong();
            left = this.readBool();

            return true;
        }
    }
}
