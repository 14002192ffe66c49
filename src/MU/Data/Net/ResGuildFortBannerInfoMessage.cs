/*
 * Encodes an integer group followed by a short-prefixed list of GuildFortBannerBean items. reading
 * takes the group, then the count, then that many beans, mirroring writing.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MU.Data.Net
{
    public class ResGuildFortBannerInfoMessage : Message
    {
        private Int32 _group;
        /// <summary>
        /// Starts empty; reading appends to it, so entries present before a read stay in front of
        /// the decoded ones.
        /// </summary>
        private List<GuildFortBannerBean> _list = new List<GuildFortBannerBean>();

        public ResGuildFortBannerInfoMessage()
        {
        }

        public Int32 group
        {
            get { return _group; }
            set { _group = value; }
        }

        public List<GuildFortBannerBean> list
        {
            get { return _list; }
            set { _list = value; }
        }

        protected override bool writing()
        {
            this.writeInt(this.group);
            // A count of 0 writes only the prefix and no beans, and reading then adds nothing.
            this.writeShort((short)list.Count);
            for (int _i = 0; _i < list.Count; _i++)
            {
                this.writeBean(list[_i]);
            }

            return true;
        }

        public override int getId()
        {
            return 700077;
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
            group = this.readInt();
            int list_sz = this.readShort();
            for (short _i = 0; _i < list_sz; _i++)
            {
                list.Add(readBean<GuildFortBannerBean>());
            }

            return true;
        }
    }
}
