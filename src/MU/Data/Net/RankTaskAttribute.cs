/*
 * Pairs a type code with a count and sends them as two Int32 values, type first and then num.
 * reading must take them in that order, or the two fields swap.
 */
using System;
namespace MU.Data.Net
{
    public class RankTaskAttribute : Bean
    {

        private Int32 _type;
        public Int32 type
        {
            get { return _type; }
            set { _type = value; }
        }
        private Int32 _num;
        public Int32 num
        {
            get { return _num; }
            set { _num = value; }
        }


        public RankTaskAttribute()
        {
        }
        protected override bool writing()
        {
            writeInt(type);
            writeInt(num);
            return true;
        }
        protected override bool reading()
        {
            this.type = readInt();
            this.num = readInt();
            return true;
        }



    }
}
