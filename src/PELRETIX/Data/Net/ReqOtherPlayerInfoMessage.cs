/*
 * Carries a person id and a one-byte type as message 103203, serialized as a long followed by a
 * byte and read back in that order.
 */
namespace MU.Data.Net {
    public class ReqOtherPlayerInfoMessage : Message {
        private long _personId;
        private byte _type;

        public ReqOtherPlayerInfoMessage() {
        }

        public long personId{
            get{
                return _personId;
            }

            set {
                _personId=value;
            }
        }

        public byte type{
            get{
                return _type;
            }

            set {
                _type=value;
            }
        }

        /// <summary>
        /// type goes out through writeByte, so reading must use readByte at the same position or
        /// the fields shift.
        /// </summary>
        protected override bool writing(){
            writeLong(personId);
            writeByte(type);
            return true;
        }

        public override int getId(){
            return 103203;
        }

        public string getQueue() {
            return null;
        }

        public string getServer() {
            return null;
        }

        protected override bool reading(){
            personId=readLong();
            type=readByte();
            return true;
        }

    }
}
