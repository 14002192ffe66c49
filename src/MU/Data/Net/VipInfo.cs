/*
 * Holds a VIP state record and moves it to and from a Bean stream. Each private field has a plain
 * get/set property. The writing and reading overrides handle the same thirteen values in one fixed
 * order, so a record sent by writing is restored field for field by reading.
 */
namespace MU.Data.Net {
    public class VipInfo : Bean {
        //当前阶段
        private int _stage;

        //当前真实等级
        private int _realLevel;

        //最大可升级到等级
        private int _level;

        //当前经验
        private int _exp;

        //跳爬塔剩余层数
        private int _remain;

        //是否开通商城
        private bool _open;

        //遗迹次数
        private byte _ruins;

        //神魔宫次数
        private byte _demon;

        //远征暗界次数
        private byte _darkEntrance;

        //国庆雪球次数
        private byte _nationalDaySnowBall;

        //末日审判购买次数
        private byte _twilight;

        //遗忘神殿购买次数
        private int _oblivionCount;

        // 七夕祭购买次数
        private int _qixiBuyShaking;

        public int stage {
            get { return _stage; }
            set { _stage = value; }
        }

        public int realLevel {
            get { return _realLevel; }
            set { _realLevel = value; }
        }

        public int level {
            get { return _level; }
            set { _level = value; }
        }

        public int remain {
            get { return _remain; }
            set { _remain = value; }
        }

        public int exp {
            get { return _exp; }
            set { _exp = value; }
        }

        /// <summary>
        /// Byte-typed counters such as this one hold only 0 to 255, and each is sent with a single
        /// writeByte.
        /// </summary>
        public byte ruins {
            get { return _ruins; }
            set { _ruins = value; }
        }

        public bool open {
            get { return _open; }
            set { _open = value; }
        }

        public byte demon {
            get { return _demon; }
            set { _demon = value; }
        }

        public byte darkEntrance {
            get { return _darkEntrance; }
            set { _darkEntrance = value; }
        }

        public byte nationalDaySnowBall {
            get { return _nationalDaySnowBall; }
            set { _nationalDaySnowBall = value; }
        }

        public byte twilight {
            get { return _twilight; }
            set { _twilight = value; }
        }

        public int oblivionCount {
            get { return _oblivionCount; }
            set { _oblivionCount = value; }
        }

        public int qixiBuyShaking {
            get { return _qixiBuyShaking; }
            set { _qixiBuyShaking = value; }
        }

        /// <summary>
        /// Sends fields in wire order, not declaration order: remain goes before exp, and ruins
        /// before open. It always returns true, and reading must consume the same sequence with the
        /// same types.
        /// </summary>
        protected override bool writing() {
            writeInt(_stage);
            writeInt(_realLevel);
            writeInt(_level);
            writeInt(_remain);
            writeInt(_exp);
            // The byte, bool, byte run here must match reading exactly, because the types set how
            // each value is encoded.
            writeByte(_ruins);
            writeBool(_open);
            writeByte(_demon);
            writeByte(_darkEntrance);
            writeByte(_nationalDaySnowBall);
            writeByte(_twilight);
            writeInt(_oblivionCount);
            writeInt(_qixiBuyShaking);
            return true;
        }

        /// <summary>
        /// Reads back in exactly the order writing uses. Swapping two lines or changing a read type
        /// would shift every later value onto the wrong field.
        /// </summary>
        protected override bool reading() {
            _stage = readInt();
            _realLevel = readInt();
            _level = readInt();
            _remain = readInt();
            _exp = readInt();
            _ruins = readByte();
            _open = readBool();
            _demon = readByte();
            _darkEntrance = readByte();
            _nationalDaySnowBall = readByte();
            _twilight = readByte();
            _oblivionCount = readInt();
            _qixiBuyShaking = readInt();
            return true;
        }
    }

}
