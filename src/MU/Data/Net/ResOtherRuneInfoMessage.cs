/*
 * Carries another player's rune state as a network message: their long id, the enabled holes byte,
 * the embedded RuneInfo list and two ints. The list goes out as a short count followed by that
 * many beans, and reading walks the same order to rebuild it. Unlike ResOtherRuneInfosMessage, it
 * has no pack list or lotteryCd.
 */
using System;
using System.Collections.Generic;
using MU.Data.Net;

namespace MU.Data.Net
{
    public class ResOtherRuneInfoMessage : Message
    {
        private long _playerId;
        private byte _enabledHoles;
        /// <summary>
        /// Starts empty, not null, so writing can read Count at once and reading can append without
        /// creating the list.
        /// </summary>
        private List<RuneInfo> _embedInfos = new List<RuneInfo>();
        private int _runeFragmentNum;
        private int _runeExp;

        public ResOtherRuneInfoMessage() { }

        public long playerId
        {
            get { return _playerId; }
            set { _playerId = value; }
        }

        public byte enabledHoles
        {
            get { return _enabledHoles; }
            set { _enabledHoles = value; }
        }

        public List<RuneInfo> embedInfos
        {
            get { return _embedInfos; }
            set { _embedInfos = value; }
        }

        public int runeFragmentNum
        {
            get { return _runeFragmentNum; }
            set { _runeFragmentNum = value; }
        }

        public int runeExp
        {
            get { return _runeExp; }
            set { _runeExp = value; }
        }

        protected override bool writing()
        {
            writeLong(this.playerId);
            writeByte(this.enabledHoles);
            // For two embedded runes this writes count 2, then two RuneInfo beans of int, long,
            // int each, before runeFragmentNum and runeExp.
            writeShort(this.embedInfos.Count);
            for (int i = 0; i < this.embedInfos.Count; i++)
            {
                this.writeBean(this.embedInfos[i]);
            }
            writeInt(this.runeFragmentNum);
            writeInt(this.runeExp);
            return true;
        }

        public override int getId()
        {
            return 731306;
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
            this.playerId = this.readLong();
            this.enabledHoles = this.readByte();
            // The count read here sets how many beans follow, and the two ints are read only after
            // all of them.
            int len_embedInfos = this.readShort();
            for (int i = 0; i < len_embedInfos; i++)
            {
                this.embedInfos.Add(this.readBean<RuneInfo>());
            }
            this.runeFragmentNum = this.readInt();
            this.runeExp = this.readInt();
            return true;
        }
    }

}
