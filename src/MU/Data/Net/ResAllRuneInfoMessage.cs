/*
 * Carries a full rune snapshot as a network message: a byte of enabled holes, two lists of
 * RuneInfo beans, then four ints. Each list goes out as a short count followed by its beans.
 * Reading consumes fields in the exact order writing produced them, so any change to one method
 * must be mirrored in the other. The two lists share the RuneInfo type and differ only by their
 * place in the stream.
 */
using System;
using System.Collections.Generic;
using MU.Data.Net;

namespace MU.Data.Net
{
    public class ResAllRuneInfoMessage : Message
    {
        private byte _enabledHoles;
        /// <summary>
        /// Both lists start empty rather than null, so writing can take Count without a null check
        /// and reading can append straight away.
        /// </summary>
        private List<RuneInfo> _embedInfos = new List<RuneInfo>();
        private List<RuneInfo> _packInfos = new List<RuneInfo>();
        private int _runeFragmentNum;
        private int _runeExp;
        private int _lotteryCd;
        private int _crystal;

        public ResAllRuneInfoMessage() { }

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

        public int crystal
        {
            get { return _crystal; }
            set { _crystal = value; }
        }

        protected override bool writing()
        {
            writeByte(this.enabledHoles);
            // With one embedded rune and an empty pack, the stream runs: the holes byte, count 1,
            // one RuneInfo (int, long, int), count 0, then the four ints.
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
            writeInt(this.crystal);
            return true;
        }

        public override int getId()
        {
            return 731340;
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
            this.enabledHoles = this.readByte();
            // Reading appends to the lists without clearing them, so an instance read twice holds
            // the entries of both reads.
            int len_embedInfos = this.readShort();
            for (int i = 0; i < len_embedInfos; i++)
            {
                this.embedInfos.Add(this.readBean<RuneInfo>());
            }
            int len_packInfos = this.readShort();
            for (int i = 0; i < len_packInfos; i++)
            {
                this.packInfos.Add(this.readBean<RuneInfo>());
            }
            this.runeFragmentNum = this.readInt();
            this.runeExp = this.readInt();
            this.lotteryCd = this.readInt();
            this.crystal = this.readInt();
            return true;
        }
    }

}
