/*
 * Encodes a short-prefixed list of GuildWarRank beans first, then the integers point and victory,
 * and then a 64-bit addExp. reading consumes the count, the beans and the three scalars in that
 * order, matching writing.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MU.Data.Net
{
    public class ResGuildWarFinalRankInfo : Message
    {
        /// <summary>
        /// ResGuildWarRankInfo carries the same kind of GuildWarRank list as its whole payload;
        /// here the list is followed by three scalars.
        /// </summary>
        private List<GuildWarRank> _ranks = new List<GuildWarRank>();
        private Int32 _point;
        private Int32 _victory;
        private Int64 _addExp;

        public ResGuildWarFinalRankInfo()
        {
        }

        public List<GuildWarRank> ranks
        {
            get { return _ranks; }
            set { _ranks = value; }
        }

        public Int32 point
        {
            get { return _point; }
            set { _point = value; }
        }

        public Int32 victory
        {
            get { return _victory; }
            set { _victory = value; }
        }

        public Int64 addExp
        {
            get { return _addExp; }
            set { _addExp = value; }
        }

        protected override bool writing()
        {
            // The list leads, so its count is the very first value in the payload; a wrong count
            // would misplace point, victory and addExp.
            this.writeShort((short)ranks.Count);
            for (int _i = 0; _i < ranks.Count; _i++)
            {
                this.writeBean(ranks[_i]);
            }
            this.writeInt(this.point);
            this.writeInt(this.victory);
            this.writeLong(this.addExp);

            return true;
        }

        public override int getId()
        {
            return 117212;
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
            int ranks_sz = this.readShort();
            for (short _i = 0; _i < ranks_sz; _i++)
            {
                ranks.Add(readBean<GuildWarRank>());
            }
            point = this.readInt();
            victory = this.readInt();
            // addExp is read as a long and is the last value in the payload.
            addExp = this.readLong();

            return true;
        }
    }
}
