/*
 * Serializes two integers, group and victory, then a short-prefixed list of GuildFoltResultBean
 * entries; reading consumes them in the same order as writing.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MU.Data.Net
{
    public class ResGuildFortDungeonResultMessage : Message
    {
        private Int32 _group;
        /// <summary>
        /// victory is an Int32 rather than a Boolean, so it can hold values other than 0 and 1;
        /// this class passes it through unchanged.
        /// </summary>
        private Int32 _victory;
        private List<GuildFoltResultBean> _beans = new List<GuildFoltResultBean>();

        public ResGuildFortDungeonResultMessage()
        {
        }

        public Int32 group
        {
            get { return _group; }
            set { _group = value; }
        }

        public Int32 victory
        {
            get { return _victory; }
            set { _victory = value; }
        }

        public List<GuildFoltResultBean> beans
        {
            get { return _beans; }
            set { _beans = value; }
        }

        protected override bool writing()
        {
            this.writeInt(this.group);
            this.writeInt(this.victory);
            // The list length is cast to short before writing; above 32767 entries the written
            // count wraps, while every bean is still written.
            this.writeShort((short)beans.Count);
            for (int _i = 0; _i < beans.Count; _i++)
            {
                this.writeBean(beans[_i]);
            }

            return true;
        }

        public override int getId()
        {
            return 700076;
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
            victory = this.readInt();
            int beans_sz = this.readShort();
            for (short _i = 0; _i < beans_sz; _i++)
            {
                beans.Add(readBean<GuildFoltResultBean>());
            }

            return true;
        }
    }
}
