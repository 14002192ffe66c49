/*
 * Holds one daily-task record and copies it to and from the Bean stream. writing emits all eleven
 * fields in declaration order, and reading consumes them in that same order, so the two methods
 * must change together. No value is checked or derived here: each field holds whatever the caller
 * set or the stream supplied.
 */
using System;
namespace MU.Data.Net
{
    public class DailyTaskInfo : Bean
    {

        private Byte _type;
        public Byte type
        {
            get { return _type; }
            set { _type = value; }
        }
        private Int32 _taskModelId;
        public Int32 taskModelId
        {
            get { return _taskModelId; }
            set { _taskModelId = value; }
        }
        private Int64 _exp;
        public Int64 exp
        {
            get { return _exp; }
            set { _exp = value; }
        }
        private Int32 _currency;
        public Int32 currency
        {
            get { return _currency; }
            set { _currency = value; }
        }
        private Int32 _itemModelId;
        public Int32 itemModelId
        {
            get { return _itemModelId; }
            set { _itemModelId = value; }
        }
        private Int32 _itemNum;
        public Int32 itemNum
        {
            get { return _itemNum; }
            set { _itemNum = value; }
        }
        /// <summary>
        /// progress is an Int32 but travels through writeShort and readShort, not the Int methods
        /// used for the other Int32 fields, so keep its values within what those short methods
        /// carry.
        /// </summary>
        private Int32 _progress;
        public Int32 progress
        {
            get { return _progress; }
            set { _progress = value; }
        }
        private Boolean _finished;
        public Boolean finished
        {
            get { return _finished; }
            set { _finished = value; }
        }
        private Int32 _cd;
        public Int32 cd
        {
            get { return _cd; }
            set { _cd = value; }
        }
        private Int32 _randomX;
        public Int32 randomX
        {
            get { return _randomX; }
            set { _randomX = value; }
        }
        private Int32 _quickFinishCost;
        public Int32 quickFinishCost
        {
            get { return _quickFinishCost; }
            set { _quickFinishCost = value; }
        }


        public DailyTaskInfo()
        {
        }
        protected override bool writing()
        {
            // This order is the wire layout: type, taskModelId, exp as a long, and so on.
            // Inserting or reordering a write shifts every later field for the reader.
            writeByte(type);
            writeInt(taskModelId);
            writeLong(exp);
            writeInt(currency);
            writeInt(itemModelId);
            writeInt(itemNum);
            writeShort(progress);
            writeBool(finished);
            writeInt(cd);
            writeInt(randomX);
            writeInt(quickFinishCost);
            return true;
        }
        protected override bool reading()
        {
            // Mirrors writing step for step. Each read advances the stream, so one mismatch in
            // kind or order, such as readInt where writeShort was used, misreads every field after
            // it.
            this.type = readByte();
            this.taskModelId = readInt();
            this.exp = readLong();
            this.currency = readInt();
            this.itemModelId = readInt();
            this.itemNum = readInt();
            this.progress = readShort();
            this.finished = readBool();
            this.cd = readInt();
            this.randomX = readInt();
            this.quickFinishCost = readInt();
            return true;
        }



    }
}
