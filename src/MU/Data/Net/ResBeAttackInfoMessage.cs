/*
 * Sends one long sourceId followed by a list of MagicBeAttackInfo entries, under id 600035.
 * writing() puts sourceId first, then the entry count as a short, then each bean. reading()
 * follows the same sequence and appends the beans to beAttacks.
 */
using System;
using System.Collections.Generic;
namespace MU.Data.Net
{
    public class ResBeAttackInfoMessage : Message
    {
        private long _sourceId;
        private List<MagicBeAttackInfo> _beAttacks = new List<MagicBeAttackInfo>();
        public ResBeAttackInfoMessage() { }
        public long sourceId
        {
            get
            {
                return (_sourceId);
            }
            set
            {
                _sourceId = value;
            }
        }
        public List<MagicBeAttackInfo> beAttacks
        {
            get
            {
                return (_beAttacks);
            }
            set
            {
                _beAttacks = value;
            }
        }
        public override int getId()
        {
            return 600035;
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
            int count_beAttacks;
            // sourceId must be read before the count, because the long sits ahead of the short on
            // the wire. A message with two entries reads as long, short 2, bean, bean.
            sourceId = readLong();
            count_beAttacks = readShort();
            for (int a = 0; a < count_beAttacks; a++)
            {
                beAttacks.Add(readBean<MagicBeAttackInfo>());
            }
            return true;
        }
        protected override bool writing()
        {
            writeLong(sourceId);
            writeShort(beAttacks.Count);
            for (int a = 0; a < beAttacks.Count; a++)
            {
                writeBean(beAttacks[a]);
            }
            return true;
        }
    }
}
