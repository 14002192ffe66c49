/*
 * Carries two 64-bit ids, playerId and monsterId, followed by a 32-bit points value; writing and
 * reading list the three in the same order.
 */
using System;

namespace MU.Data.Net
{
    public class ResGainPointsMessage : Message
    {
        private Int64 _playerId;
        private Int64 _monsterId;
        private Int32 _points;

        public ResGainPointsMessage()
        {
        }

        public Int64 playerId
        {
            get { return _playerId; }
            set { _playerId = value; }
        }

        public Int64 monsterId
        {
            get { return _monsterId; }
            set { _monsterId = value; }
        }

        public Int32 points
        {
            get { return _points; }
            set { _points = value; }
        }

        protected override bool writing()
        {
            // Both ids go out with writeLong before points, and reading keeps that order, so
            // points is always the last value.
            this.writeLong(this.playerId);
            this.writeLong(this.monsterId);
            // points is an Int32, so values beyond 2147483647 cannot be held in this field.
            this.writeInt(this.points);

            return true;
        }

        public override int getId()
        {
            return 700056;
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
            playerId = this.readLong();
            monsterId = this.readLong();
            points = this.readInt();

            return true;
        }
    }
}
