/*
 * Message carrying a list of RedpacketInfo beans, sent as a short count followed by each bean via
 * writeBean. It is read back as the count followed by that many readBean calls.
 */
using System;
using System.Collections.Generic;

namespace MU.Data.Net
{
    public class ResRadPacketInfoListMessage : Message
    {
        /// <summary>
        /// Empty at construction, so an unfilled message writes a zero count. reading appends to
        /// the list it holds.
        /// </summary>
        private List<RedpacketInfo> _infos = new List<RedpacketInfo>();
        public ResRadPacketInfoListMessage()
        {
        }

        public List<RedpacketInfo> infos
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
            return 730367;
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
            int infos_length = readShort();
            for (int i = 0; i < infos_length; i++)
            {
                // Each element is a full RedpacketInfo with its own nested player list, so
                // elements can differ in length on the wire.
                infos.Add(readBean<RedpacketInfo>());
            }
            return true;
        }

    }
}
