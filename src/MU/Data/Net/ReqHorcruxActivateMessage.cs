/*
 * Message whose whole payload is one int id; writing and reading each handle that single value.
 * getId returns the constant identifier for the type.
 */
namespace MU.Data.Net
{
    public class ReqHorcruxActivateMessage : Message
    {
        private int _id;
        public ReqHorcruxActivateMessage()
        {
        }

        public int id
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
            }
        }

        protected override bool writing()
        {
            // The id is the only field, so the payload is exactly one int wide.
            writeInt(id);
            return true;
        }
        public override int getId()
        {
            return 127002;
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
            id = readInt();
            return true;
        }

    }
}
