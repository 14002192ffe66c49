/*
 * Serializes a boss-drop record to and from a stream. writing() emits three count-prefixed lists
 * (players, strings, goods) followed by four scalar fields, and reading() consumes them in that
 * same order. The stream carries no field tags, so any reordering or type change on one side must
 * be mirrored on the other.
 */
using System.Collections.Generic;

namespace MU.Data.Net
{
    public class BossDropLog : Bean
    {
        /// <summary>
        /// The lists start empty, so a new instance writes three zero counts.
        /// </summary>
        private List<PlayerInfoParam> _player = new List<PlayerInfoParam>();
        private List<string> _values = new List<string>();
        private List<GoodsInfoRes> _item = new List<GoodsInfoRes>();
        private int _time;
        private byte _top;
        private byte _dungeonBoss;
        private int _noticType;

        public List<PlayerInfoParam> player { get { return _player; } set { _player = value; } }
        public List<string> values { get { return _values; } set { _values = value; } }
        public List<GoodsInfoRes> item { get { return _item; } set { _item = value; } }
        public int time { get { return _time; } set { _time = value; } }
        public byte top { get { return _top; } set { _top = value; } }
        public byte dungeonBoss { get { return _dungeonBoss; } set { _dungeonBoss = value; } }
        public int noticType { get { return _noticType; } set { _noticType = value; } }

        protected override bool writing()
        {
            // Each list is preceded by its element count so reading() knows how many entries
            // follow; for example, two players write a count of 2 and then two beans.
            writeShort(player.Count);
            for (int i = 0; i < player.Count; i++)
                writeBean(player[i]);

            writeShort(values.Count);
            for (int i = 0; i < values.Count; i++)
                writeString(values[i]);

            writeShort(item.Count);
            for (int i = 0; i < item.Count; i++)
                writeBean(item[i]);

            // The scalars follow the lists in a fixed int, byte, byte, int layout.
            writeInt(time);
            writeByte(top);
            writeByte(dungeonBoss);
            writeInt(noticType);
            return true;
        }

        protected override bool reading()
        {
            // n is read once in the loop initializer, so the loop runs exactly the count that
            // writing() emitted.
            for (int n = readShort(), i = 0; i < n; i++)
                player.Add(readBean<PlayerInfoParam>());

            for (int n = readShort(), i = 0; i < n; i++)
                values.Add(readString());

            for (int n = readShort(), i = 0; i < n; i++)
                item.Add(readBean<GoodsInfoRes>());

            // This must match the int, byte, byte, int order written above.
            time = readInt();
            top = readByte();
            dungeonBoss = readByte();
            noticType = readInt();
            return true;
        }
    }
}
