/*
 * Serializes a currentGoal long, then a count-prefixed list of ZhuLingTypeInfo beans. Each bean is
 * written and read through its own methods in list order.
 */
using System.Collections.Generic;

namespace MU.Data.Net {
    public class EquipZhuLingInfo : Bean {
        private long _currentGoal;
        private List<ZhuLingTypeInfo> _list = new List<ZhuLingTypeInfo>();
        public EquipZhuLingInfo() {
        }
        public long currentGoal {
            get {
                return _currentGoal;
            }
            set {
                _currentGoal = value;
            }
        }
        public List<ZhuLingTypeInfo> list {
            get {
                return _list;
            }
            set {
                _list = value;
            }
        }
        protected override bool writing() {
            writeLong(currentGoal);
            // The count goes out as a short before the items so reading knows how many beans to
            // pull back. An empty list writes only a count of 0.
            writeShort(list.Count);
            for (int i = 0; i < list.Count; i++) {
                writeBean(list[i]);
            }
            return true;
        }
        protected override bool reading() {
            currentGoal = readLong();
            int count = readShort();
            for (int i = 0; i < count; i++) {
                // Items are added to whatever list already holds. On a new instance that list
                // starts empty, so reading a count of 3 leaves Count at 3.
                list.Add(this.readBean<ZhuLingTypeInfo>());
            }
            return true;
        }
    }
}
