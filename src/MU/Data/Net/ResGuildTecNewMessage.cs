/*
 * Message carrying a list of GuildTecInfo beans, encoded as a short count followed by each bean
 * via writeBean. reading takes the count and then reads that many beans in order.
 */
using System;
using System.Collections.Generic;

namespace MU.Data.Net
{
    public class ResGuildTecNewMessage : Message
    {
        /// <summary>
        /// Empty at construction, so a fresh instance writes a zero count. reading appends to this
        /// list.
        /// </summary>
        private List<GuildTecInfo> _infos = new List<GuildTecInfo>();
        public ResGuildTecNewMessage()
        {
        }

        public List<GuildTecInfo> infos
        {
            get
            {
                return _infos;
            }
            set
            {
                _infos = value;
            }
        }

        protected override bool writing()
        {
            writeShort(infos.Count);
            for (int i = 0; i < infos.Count; i++)
            {
                writeBean(infos[i]);
            }
            return true;
        }
        public override int getId()
        {
            return 730373;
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
            // A count of zero skips the loop and leaves the list as it was.
            int infos_length = readShort();
            for (int i = 0; i < infos_length; i++)
            {
                infos.Add(readBean<GuildTecInfo>());
            }
            return true;
        }

    }
}
