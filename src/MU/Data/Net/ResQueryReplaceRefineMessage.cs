/*
 * Carries equipId1 and equipId2 as two longs under message id 130107. This is the same pair, in
 * the same order, that ReqReplaceRefineMessage sends ahead of its isAgree byte.
 */
namespace MU.Data.Net {
    public class ResQueryReplaceRefineMessage : Message {
        private long _equipId1;
        private long _equipId2;
        public ResQueryReplaceRefineMessage() {
        }
        public long equipId1 {
            get {
                return _equipId1;
            }
            set {
                _equipId1 = value;
            }
        }
        public long equipId2 {
            get {
                return _equipId2;
            }
            set {
                _equipId2 = value;
            }
        }
        /// <summary>
        /// Both fields are longs, so a swapped order on one side would still parse but would
        /// exchange the ids.
        /// </summary>
        protected override bool writing() {
            writeLong(equipId1);
            writeLong(equipId2);
            return true;
        }
        public override int getId() {
            return 130107;
        }
        public string getQueue() {
            return null;
        }
        public string getServer() {
            return null;
        }
        protected override bool reading() {
            equipId1 = readLong();
            equipId2 = readLong();
            return true;
        }
    }
}
