/*
 * Holds a fight-power type, a value and a condition string as one serializable record. writing()
 * and reading() move the three fields through the Bean stream in the same order: type, value,
 * conditions.
 */
namespace MU.Data.Net
{
    public class FightPowerInfo : Bean
    {
        private int _type;
        /// <summary>战力类型参考战力分类工作表.xlsx</summary>
        public int type { get { return _type; } set { _type = value; } }

        private int _value;
        /// <summary>属性值</summary>
        public int value { get { return _value; } set { _value = value; } }

        private string _conditions;
        /// <summary>条件参数如：型号，0表示没条件 “0”</summary>
        public string conditions { get { return _conditions; } set { _conditions = value; } }


        public FightPowerInfo()
        {
        }

        /// <summary>
        /// This field order is the wire format, so reading() must consume the same int, int, string
        /// sequence.
        /// </summary>
        protected override bool writing()
        {
            writeInt(type);
            writeInt(value);
            writeString(conditions);
            return true;
        }

        protected override bool reading()
        {
            type = readInt();
            value = readInt();
            conditions = readString();
            return true;
        }
    }
}
