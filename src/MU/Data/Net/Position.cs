/*
 * Holds a pair of Int32 coordinates that travel through writeShort and readShort, x first and then
 * y. Each value must fit the width those short methods carry, even though the properties are
 * Int32.
 */
using System;
namespace MU.Data.Net
{
    public class Position : Bean
    {

        private Int32 _x;
        public Int32 x
        {
            get { return _x; }
            set { _x = value; }
        }
        private Int32 _y;
        public Int32 y
        {
            get { return _y; }
            set { _y = value; }
        }


        public Position()
        {
        }
        protected override bool writing()
        {
            writeShort(x);
            writeShort(y);
            return true;
        }
        protected override bool reading()
        {
            this.x = readShort();
            this.y = readShort();
            return true;
        }



    }
}
