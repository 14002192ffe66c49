/*
 * Wraps a single GuildWarDungeonBean: writing hands it to writeBean, and reading replaces the
 * field with the bean that readBean produces.
 */
using System;

namespace MU.Data.Net
{
    public class ResGuildWarDungeonMessage : Message
    {
        /// <summary>
        /// Unlike the list fields in the other message classes here, this field starts as null
        /// until it is assigned or read.
        /// </summary>
        private GuildWarDungeonBean _dungeonBean;

        public ResGuildWarDungeonMessage()
        {
        }

        public GuildWarDungeonBean dungeonBean
        {
            get { return _dungeonBean; }
            set { _dungeonBean = value; }
        }

        protected override bool writing()
        {
            this.writeBean(dungeonBean);

            return true;
        }

        public override int getId()
        {
            return 117213;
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
            dungeonBean = readBean<GuildWarDungeonBean>();

            return true;
        }
    }
}
