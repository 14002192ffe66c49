/*
 * Pairs an Int32 model with an Int32 num, written and read as two ints in that order. MainTaskInfo
 * and TreasureHuntTaskInfo nest it in their lists, so its layout is part of theirs.
 */
using System;
namespace MU.Data.Net
{
    public class TaskAttribute : Bean
    {

        private Int32 _model;
        public Int32 model
        {
            get { return _model; }
            set { _model = value; }
        }
        private Int32 _num;
        public Int32 num
        {
            get { return _num; }
            set { _num = value; }
        }


        public TaskAttribute()
        {
        }
        protected override bool writing()
        {
            writeInt(model);
            writeInt(num);
            return true;
        }
        protected override bool reading()
        {
            this.model = readInt();
            this.num = readInt();
            return true;
        }



    }
}
