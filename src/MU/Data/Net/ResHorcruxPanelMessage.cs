/*
 * Message carrying two lists: HorcruxBean records and long coin values. Each list is sent as a
 * short count followed by its elements, records first and coins second. reading consumes them in
 * the same order, because the coins count can only be found after every record has been read.
 */
using System;
using System.Collections.Generic;

namespace MU.Data.Net
{
    public class ResHorcruxPanelMessage : Message
    {
        private List<HorcruxBean> _records = new List<HorcruxBean>();
        /// <summary>
        /// Both lists start empty, so a new instance writes two zero counts. reading appends to
        /// whichever lists the instance holds.
        /// </summary>
        private List<long> _coins = new List<long>();
        public ResHorcruxPanelMessage()
        {
        }

        public List<HorcruxBean> records
        {
            get
            {
                return _records;
            }
            set
            {
                _records = value;
            }
        }

        public List<long> coins
        {
            get
            {
                return _coins;
            }
            set
            {
                _coins = value;
            }
        }

        protected override bool writing()
        {
            writeShort(records.Count);
            for (int i = 0; i < records.Count; i++)
            {
                writeBean(records[i]);
            }
            // With one record and coins 10 and 20, the stream holds 1, one HorcruxBean, then 2, 10
            // and 20.
            writeShort(coins.Count);
            for (int i = 0; i < coins.Count; i++)
            {
                writeLong(coins[i]);
            }
            return true;
        }
        public override int getId()
        {
            return 127201;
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
            int records_length = readShort();
            for (int i = 0; i < records_length; i++)
            {
                records.Add(readBean<HorcruxBean>());
            }
            int coins_length = readShort();
            for (int i = 0; i < coins_length; i++)
            {
                coins.Add(readLong());
            }
            return true;
        }

    }
}
