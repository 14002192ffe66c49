/*
 * Carries a lottery result as a network message: a flag, two ints, a list of int model ids, a long
 * pack item id and a crystal int. The list goes out as a short count followed by one int per
 * entry. Reading consumes fields in the same order writing produced them. It shares runeExp,
 * runeFragmentNum and crystal with ResRuneMiscChangedMessage, but in a different order.
 */
using System;
using System.Collections.Generic;
using MU.Data.Net;

namespace MU.Data.Net
{
    public class ResRuneLotteryMessage : Message
    {
        private bool _lottery;
        private int _runeExp;
        private int _runeFragmentNum;
        private List<int> _runeModelIds = new List<int>();
        private long _runePackItemId;
        private int _crystal;

        public ResRuneLotteryMessage() { }

        public bool lottery
        {
            get { return _lottery; }
            set { _lottery = value; }
        }

        public int runeExp
        {
            get { return _runeExp; }
            set { _runeExp = value; }
        }

        public int runeFragmentNum
        {
            get { return _runeFragmentNum; }
            set { _runeFragmentNum = value; }
        }

        public List<int> runeModelIds
        {
            get { return _runeModelIds; }
            set { _runeModelIds = value; }
        }

        public long runePackItemId
        {
            get { return _runePackItemId; }
            set { _runePackItemId = value; }
        }

        public int crystal
        {
            get { return _crystal; }
            set { _crystal = value; }
        }

        protected override bool writing()
        {
            writeBool(this.lottery);
            // runeExp goes before runeFragmentNum here, the reverse of the other rune messages, so
            // copying the field order from them would misread this one.
            writeInt(this.runeExp);
            writeInt(this.runeFragmentNum);
            // For model ids [3, 8] this writes count 2, then the ints 3 and 8, and only then
            // runePackItemId and crystal.
            writeShort(this.runeModelIds.Count);
            for (int i = 0; i < this.runeModelIds.Count; i++)
            {
                this.writeInt(this.runeModelIds[i]);
            }
            writeLong(this.runePackItemId);
            writeInt(this.crystal);
            return true;
        }

        public override int getId()
        {
            return 731307;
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
            this.lottery = this.readBool();
            this.runeExp = this.readInt();
            this.runeFragmentNum = this.readInt();
            int len_runeModelIds = this.readShort();
            for (int i = 0; i < len_runeModelIds; i++)
            {
                this.runeModelIds.Add(this.readInt());
            }
            this.runePackItemId = this.readLong();
            this.crystal = this.readInt();
            return true;
        }
    }

}
