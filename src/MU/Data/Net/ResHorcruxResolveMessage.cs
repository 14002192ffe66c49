/*
 * Message carrying a list of int values, sent as a short count followed by one writeInt per entry.
 * It is read back as the count followed by that many readInt calls.
 */
using System;
using System.Collections.Generic;

namespace MU.Data.Net
{
    public class ResHorcruxResolveMessage : Message
    {
        /// <summary>
        /// Entries are ints, unlike the long items of ReqHorcruxResolveMessage. The list starts
        /// empty, and reading appends to it.
        /// </summary>
        private List<int> _gainCoins = new List<int>();
        public ResHorcruxResolveMessage()
        {
        }

        public List<int> gainCoins
        {
            get
            {
                return _gainCoins;
            }
            set
            {
                _gainCoins = value;
            }
        }

        protected override bool writing()
        {
            writeShort(gainCoins.Count);
            for (int i = 0; i < gainCoins.Count; i++)
            {
                writeInt(gainCoins[i]);
            }
            return true;
        }
        public override int getId()
        {
            return 127204;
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
            int gainCoins_length = readShort();
            for (int i = 0; i < gainCoins_length; i++)
            {
                gainCoins.Add(readInt());
            }
            return true;
        }

    }
}
