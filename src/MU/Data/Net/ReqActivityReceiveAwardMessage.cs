/*
 * Carries an activity id and a one-byte type as a message body. writing emits the int and then the
 * byte, and reading takes them back in that same order, so a change to one method must be made in
 * the other too. getId supplies the constant that tags the message, and getQueue and getServer
 * both return null.
 */
namespace MU.Data.Net
{
    public class ReqActivityReceiveAwardMessage : Message
    {
        // ---------------------------------------
        private int _activityId;
        private byte _type;

        //----------------------------------------
        public ReqActivityReceiveAwardMessage()
        {

        }

        public int activityId
        {
            get { return _activityId; }
            set { _activityId = value; }
        }

        public byte type
        {
            get { return _type; }
            set { _type = value; }
        }

        //------------------------------------------
        protected override bool writing()
        {
            writeInt(activityId);
            writeByte(type);
            return true;
        }

        public override int getId()
        {	//700014
            return 700014;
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
            activityId = readInt();
            type = readByte();
            return true;
        }
    }
}
