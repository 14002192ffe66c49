/*
 * Carries a one-byte type and a name as message 103220, written as a byte then a string.
 */
namespace MU.Data.Net {
    public class ReqRenameMessage : Message {
        private byte _type;
        private string _name;

        public ReqRenameMessage() {
        }

        public byte type{
            get{
                return _type;
            }

            set {
                _type=value;
            }
        }

        public string name{
            get{
                return _name;
            }

            set {
                _name=value;
            }
        }

        /// <summary>
        /// type precedes name on the wire. The reader takes exactly one byte before the string, so
        /// type must stay a byte on both sides.
        /// </summary>
        protected override bool writing(){
            writeByte(type);
            writeString(name);
            return true;
        }

        public override int getId(){
            return 103220;
        }

        public string getQueue() {
            return null;
        }

        public string getServer() {
            return null;
        }

        protected override bool reading(){
            type=readByte();
            name=readString();
            return true;
        }

    }
}
