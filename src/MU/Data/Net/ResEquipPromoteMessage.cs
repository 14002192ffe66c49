/*
 * Carries an equipment id long followed by two bytes, type then result, under message id 130112.
 */
namespace MU.Data.Net {
    public class ResEquipPromoteMessage : Message {
        private long _equipId;
        private byte _type;
        private byte _result;
        public ResEquipPromoteMessage() {
        }
        public long equipId {
            get {
                return _equipId;
            }
            set {
                _equipId = value;
            }
        }
        public byte type {
            get {
                return _type;
            }
            set {
                _type = value;
            }
        }
        public byte result {
            get {
                return _result;
            }
            set {
                _result = value;
            }
        }
        /// <summary>
        /// type and result are both bytes. Exchanging their order in only writing or only reading
        /// would still parse cleanly but swap their values, so the two methods have to stay in
        /// step.
        /// </summary>
        protected override bool writing() {
            writeLong(equipId);
            writeByte(type);
            writeByte(result);
            return true;
        }
        public override int getId() {
            return 130112;
        }
        public string getQueue() {
            return null;
        }
        public string getServer() {
            return null;
        }
        protected override bool reading() {
            equipId = readLong();
            type = readByte();
            result = readByte();
            return true;
        }
    }
}
