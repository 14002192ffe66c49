/*
 * Has the same layout as FightPowerInfo plus a trailing selfValue int, so the stream holds type,
 * value, conditions, selfValue in that order.
 */
namespace MU.Data.Net
{
    public class FightPowerOtherInfo : Bean
    {
        private int _type;
        /// <summary>战力类型</summary>
        public int type { get { return _type; } set { _type = value; } }

        private int _value;
        /// <summary>属性值</summary>
        public int value { get { return _value; } set { _value = value; } }

        private string _conditions;
        /// <summary>条件参数 “1”</summary>
        public string conditions { get { return _conditions; } set { _conditions = value; } }

        private int _selfValue;
        /// <summary>自身属性</summary>
        public int selfValue { get { return _selfValue; } set { _selfValue = value; } }


        public FightPowerOtherInfo()
        {
        }

        /// <summary>
        /// Writing and reading mirror each other field for field. selfValue comes after the
        /// conditions string, so reading it any earlier would shift every value after it.
        /// </summary>
        protected override bool writing()
        {
            writeInt(type);
            writeInt(value);
            writeString(conditions);
            writeInt(selfValue);
            return true;
        }

        protected override bool reading()
        {
            type = readInt();
            value = readInt();
            conditions = readString();
            selfValue = readInt();
            return true;
        }
    }
}
