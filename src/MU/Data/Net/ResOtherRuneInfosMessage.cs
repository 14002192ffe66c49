/*
 * Carries another player's rune state as a network message: their long id, the enabled holes byte,
 * an embedded RuneInfo list, a pack RuneInfo list and three ints. It matches
 * ResOtherRuneInfoMessage plus the pack list and lotteryCd, and matches ResAllRuneInfoMessage plus
 * playerId but without crystal. Each list is a short count followed by its beans, and reading
 * consumes fields in the order writing emits them.
 */
using System;
using System.Collections.Generic;
using MU.Data.Net;

namespace MU.Data.Net
{
    public class ResOtherRuneInfosMessage : Message
    {
        private long _playerId;
        private byte _enabledHoles;
        /// <summary>
        /// Both lists start empty, so writing works on a fresh instance and reading only appends.
        /// </summary>
        private List<RuneInfo> _embedInfos = new List<RuneInfo>();
        private List<RuneInfo> _packInfos = new List<RuneInfo>();
        private int _runeFragmentNum;
        private int _runeExp;
        private int _lotteryCd;

        public ResOtherRuneInfosMessage() { }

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

        public List<RuneInfo> packInfos
        {
            get { return _packInfos; }
            set { _packInfos = value; }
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

        public int lotteryCd
        {
            get { return _lotteryCd; }
            set { _lotteryCd = value; }
        }

        protected override bool writing()
        {
            writeLong(this.playerId);
            writeByte(this.enabledHoles);
            // The embedded list must come before the pack list: both hold RuneInfo beans with the
            // same layout, so only their order in the stream tells them apart.
            writeShort(this.embedInfos.Count);
            for (int i = 0; i < this.embedInfos.Count; i++)
            {
                this.writeBean(this.embedInfos[i]);
            }
            writeShort(this.packInfos.Count);
            for (int i = 0; i < this.packInfos.Count; i++)
            {
                this.writeBean(this.packInfos[i]);
            }
            writeInt(this.runeFragmentNum);
            writeInt(this.runeExp);
            writeInt(this.lotteryCd);
            return true;
        }

        public override int getId()
        {
            return 731309;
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
            int len_embedInfos = this.readShort();
            for (int i = 0; i < len_embedInfos; i++)
            {
                this.embedInfos.Add(this.readBean<RuneInfo>());
            }
            // With an empty embedded list and three packed runes, reading sees count 0 and skips
            // the first loop. It then sees count 3 and reads three beans before the three ints.
            int len_packInfos = this.readShort();
            for (int i = 0; i < len_packInfos; i++)
            {
                this.packInfos.Add(this.readBean<RuneInfo>());
            }
            this.runeFragmentNum = this.readInt();
            this.runeExp = this.readInt();
            this.lotteryCd = this.readInt();
            return true;
        }
    }

}
