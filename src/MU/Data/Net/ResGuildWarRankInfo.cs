/*
 * Serializes only a short-prefixed list of GuildWarRank beans: writing emits the count and each
 * bean, and reading reads the count and appends that many beans.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MU.Data.Net
{
    public class ResGuildWarRankInfo : Message
    {
        /// <summary>
        /// Starts empty, so a message that was never filled writes just a zero count.
        /// </summary>
        private List<GuildWarRank> _ranks = new List<GuildWarRank>();

        public ResGuildWarRankInfo()
        {
        }

        public List<GuildWarRank> ranks
        {
            get { return _ranks; }
            set { _ranks = value; }
        }

        protected override bool writing()
        {
            this.writeShort((short)ranks.Count);
            for (int _i = 0; _i < ranks.Count; _i++)
            {
                this.writeBean(ranks[_i]);
            }

            return true;
        }

        public override int getId()
        {
            return 117211;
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
            // The count is the entire header; if it comes back negative after a short wrap, the
            // loop adds no ranks.
            int ranks_sz = this.readShort();
            for (short _i = 0; _i < ranks_sz; _i++)
            {
                ranks.Add(readBean<GuildWarRank>());
            }

            return true;
        }
    }
}
