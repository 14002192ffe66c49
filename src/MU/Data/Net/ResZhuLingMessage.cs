/*
 * Sends a currentGoal long and a single ZhuLingTypeInfo bean under message id 130115. This matches
 * what EquipZhuLingInfo carries, except that here there is one bean instead of a count-prefixed
 * list.
 */
namespace MU.Data.Net {
    public class ResZhuLingMessage : Message {
        private long _currentGoal;
        private ZhuLingTypeInfo _zhuLingTypeInfo;
        public ResZhuLingMessage() {
        }
        public long currentGoal {
            get {
                return _currentGoal;
            }
            set {
                _currentGoal = value;
            }
        }
        public ZhuLingTypeInfo zhuLingTypeInfo {
            get {
                return _zhuLingTypeInfo;
            }
            set {
                _zhuLingTypeInfo = value;
            }
        }
        protected override bool writing() {
            writeLong(currentGoal);
            writeBean(zhuLingTypeInfo);
            return true;
        }
        public override int getId() {
            return 130115;
        }
        public string getQueue() {
            return null;
        }
        public string getServer() {
            return null;
        }
        /// <summary>
        /// currentGoal is read first to match writing. The bean then reads its eight scalar fields
        /// and its own list.
        /// </summary>
        protected override bool reading() {
            currentGoal = readLong();
            zhuLingTypeInfo = this.readBean<ZhuLingTypeInfo>();
            return true;
        }
    }
}
