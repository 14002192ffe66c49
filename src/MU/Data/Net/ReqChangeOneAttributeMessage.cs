/*
 * Request carrying four int stat amounts and a one-byte type. The fields are written as strength,
 * vitality, agile, intelligence, then type. reading() consumes the same sequence, and getId()
 * returns 103890.
 */
namespace MU.Data.Net
{
    /// <summary>动态加点</summary>
    public class ReqChangeOneAttributeMessage : Message
    {
        private int _strength;
        /// <summary>力量</summary>
        public int strength { get { return _strength; } set { _strength = value; } }

        private int _vitality;
        /// <summary>体力</summary>
        public int vitality { get { return _vitality; } set { _vitality = value; } }

        private int _agile;
        /// <summary>敏捷</summary>
        public int agile { get { return _agile; } set { _agile = value; } }

        private int _intelligence;
        /// <summary>智力</summary>
        public int intelligence { get { return _intelligence; } set { _intelligence = value; } }

        /// <summary>
        /// Per the existing comment, this byte selects between two modes; it travels as one byte
        /// after the four ints.
        /// </summary>
        private byte _type;
        /// <summary>加点类型 1一键加点 2维生质转换</summary>
        public byte type { get { return _type; } set { _type = value; } }


        public ReqChangeOneAttributeMessage()
        {
        }

        /// <summary>
        /// The four stat ints must stay in this order on both sides. Because they share a type, a
        /// swap would not fail but would assign one stat's amount to another. For example, swapping
        /// agile and vitality sends the agility amount as vitality.
        /// </summary>
        protected override bool writing()
        {
            writeInt(strength);
            writeInt(vitality);
            writeInt(agile);
            writeInt(intelligence);
            writeByte(type);
            return true;
        }

        public override int getId()
        {
            return 103890;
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
            strength = readInt();
            vitality = readInt();
            agile = readInt();
            intelligence = readInt();
            type = readByte();
            return true;
        }
    }
}
