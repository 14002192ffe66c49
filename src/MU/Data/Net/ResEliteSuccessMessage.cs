/*
 * Serializes a payload in a fixed sequence: two integers, a short-prefixed list of ItemInfo beans,
 * two longs, a string and an integer. writing and reading walk that sequence in the same order.
 * The list count is written before its items, so the reader knows how many beans to take before it
 * reaches q_exp.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MU.Data.Net
{
    public class ResEliteSuccessMessage : Message
    {
        private Int32 _maxEliteId;
        private Int32 _timeConsume;
        /// <summary>
        /// Starts as an empty list so writing can take its Count and reading can append to it;
        /// assigning null through the setter would make writing throw a NullReferenceException at
        /// Count.
        /// </summary>
        private List<ItemInfo> _dropInfo = new List<ItemInfo>();
        private Int64 _q_exp;
        private Int64 _q_eheartexp;
        private String _q_eheartpiece;
        private Int32 _q_crystal;

        public ResEliteSuccessMessage()
        {
        }

        public Int32 maxEliteId
        {
            get { return _maxEliteId; }
            set { _maxEliteId = value; }
        }

        public Int32 timeConsume
        {
            get { return _timeConsume; }
            set { _timeConsume = value; }
        }

        public List<ItemInfo> dropInfo
        {
            get { return _dropInfo; }
            set { _dropInfo = value; }
        }

        public Int64 q_exp
        {
            get { return _q_exp; }
            set { _q_exp = value; }
        }

        public Int64 q_eheartexp
        {
            get { return _q_eheartexp; }
            set { _q_eheartexp = value; }
        }

        public String q_eheartpiece
        {
            get { return _q_eheartpiece; }
            set { _q_eheartpiece = value; }
        }

        public Int32 q_crystal
        {
            get { return _q_crystal; }
            set { _q_crystal = value; }
        }

        protected override bool writing()
        {
            this.writeInt(this.maxEliteId);
            this.writeInt(this.timeConsume);
            // The count is cast to short: a list of 40000 items wraps to -25536, and reading such
            // a count runs its loop zero times.
            this.writeShort((short)dropInfo.Count);
            for (int _i = 0; _i < dropInfo.Count; _i++)
            {
                this.writeBean(dropInfo[_i]);
            }
            this.writeLong(this.q_exp);
            this.writeLong(this.q_eheartexp);
            this.writeString(this.q_eheartpiece);
            this.writeInt(this.q_crystal);

            return true;
        }

        public override int getId()
        {
            return 700039;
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
            maxEliteId = this.readInt();
            timeConsume = this.readInt();
            int dropInfo_sz = this.readShort();
            for (short _i = 0; _i < dropInfo_sz; _i++)
            {
                // Items are appended to whatever the list already holds, so reading into an
                // instance that already has entries keeps those entries ahead of the new ones.
                dropInfo.Add(readBean<ItemInfo>());
            }
            q_exp = this.readLong();
            q_eheartexp = this.readLong();
            q_eheartpiece = this.readString();
            q_crystal = this.readInt();

            return true;
        }
    }
}
