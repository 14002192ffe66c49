/*
 * Holds one int key and one byte value and writes them as an int followed by a byte, key first.
 * reading() takes them back in the same order.
 */
namespace MU.Data.Net
{
    public class MapIntByte : Bean
    {
        private int _key;
        public int key { get { return _key; } set { _key = value; } }

        private byte _value;
        public byte value { get { return _value; } set { _value = value; } }


        public MapIntByte()
        {
        }

        protected override bool writing()
        {
            writeInt(key);
            writeByte(value);
            return true;
        }

        protected override bool reading()
        {
            key = readInt();
            value = readByte();
            return true;
        }
    }
}
