/*
 * A type and value pair of ints, used as the element type of OtherPlayerInfo.attributes. It is
 * written as type then value and read back in that order.
 */
namespace MU.Data.Net
{
    public class PlayerAttributeItem : Bean
    {
        private int _type;
        /// <summary>属性类型</summary>
        public int type { get { return _type; } set { _type = value; } }

        private int _value;
        public int value { get { return _value; } set { _value = value; } }


        public PlayerAttributeItem()
        {
        }

        protected override bool writing()
        {
            writeInt(type);
            writeInt(value);
            return true;
        }

        protected override bool reading()
        {
            type = readInt();
            value = readInt();
            return true;
        }
    }
}
