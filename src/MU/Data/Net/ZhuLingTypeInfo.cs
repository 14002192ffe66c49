/*
 * Serializes eight scalar fields followed by a count-prefixed list of SpZhuLingOpen beans. Writing
 * and reading walk the fields in the same fixed order: int equipType, int open, long need, five
 * more ints, then the list. The single long therefore sits third. EquipZhuLingInfo nests a list of
 * these beans, and ResZhuLingMessage carries one alone.
 */
using System.Collections.Generic;

namespace MU.Data.Net {
    public class ZhuLingTypeInfo : Bean {
        private int _equipType;
        private int _open;
        /// <summary>
        /// need is the only long among the scalar fields. Reading or writing it as an int on only
        /// one side would shift every field that follows.
        /// </summary>
        private long _need;
        private int _stage;
        private int _currLv;
        private int _currRate;
        private int _nextRate;
        private int _nextStage;
        /// <summary>
        /// The list starts empty, so a freshly built instance writes a count of 0 and no entries.
        /// </summary>
        private List<SpZhuLingOpen> _spZhuLingOpen = new List<SpZhuLingOpen>();
        public ZhuLingTypeInfo() {
        }
        public int equipType {
            get {
                return _equipType;
            }
            set {
                _equipType = value;
            }
        }
        public int open {
            get {
                return _open;
            }
            set {
                _open = value;
            }
        }
        public long need {
            get {
                return _need;
            }
            set {
                _need = value;
            }
        }
        public int stage {
            get {
                return _stage;
            }
            set {
                _stage = value;
            }
        }
        public int currLv {
            get {
                return _currLv;
            }
            set {
                _currLv = value;
            }
        }
        public int currRate {
            get {
                return _currRate;
            }
            set {
                _currRate = value;
            }
        }
        public int nextRate {
            get {
                return _nextRate;
            }
            set {
                _nextRate = value;
            }
        }
        public int nextStage {
            get {
                return _nextStage;
            }
            set {
                _nextStage = value;
            }
        }
        public List<SpZhuLingOpen> spZhuLingOpen {
            get {
                return _spZhuLingOpen;
            }
            set {
                _spZhuLingOpen = value;
            }
        }
        protected override bool writing() {
            writeInt(equipType);
            writeInt(open);
            writeLong(need);
            writeInt(stage);
            writeInt(currLv);
            writeInt(currRate);
            writeInt(nextRate);
            writeInt(nextStage);
            // The count goes out as a short before the entries, and each entry then goes through
            // writeBean in list order.
            writeShort(spZhuLingOpen.Count);
            for (int i = 0; i < spZhuLingOpen.Count; i++) {
                writeBean(spZhuLingOpen[i]);
            }
            return true;
        }
        protected override bool reading() {
            equipType = readInt();
            open = readInt();
            need = readLong();
            stage = readInt();
            currLv = readInt();
            currRate = readInt();
            nextRate = readInt();
            nextStage = readInt();
            // The count is read once before the loop, and entries are added to the existing list.
            // Reading into the same instance twice therefore leaves both sets of entries in it.
            int count = readShort();
            for (int i = 0; i < count; i++) {
                spZhuLingOpen.Add(this.readBean<SpZhuLingOpen>());
            }
            return true;
        }
    }
}
