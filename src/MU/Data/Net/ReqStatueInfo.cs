/*
 * Carries a single long id. writing emits it with writeLong and reading restores it with readLong.
 * getId returns the message constant, and getQueue and getServer return null.
 */
namespace MU.Data.Net
{
    public class ReqStatueInfo : Message
    {
        // ---------------------------------------
        private long _id;

        //----------------------------------------
        public ReqStatueInfo()
        {

        }

        public long id
        {
            get { return _id; }
            set { _id = value; }
        }

        //------------------------------------------
        protected override bool writing()
        {
            // The id is the only body field, so the body holds nothing besides this one long.
            writeLong(id);
            return true;
        }

        public override int getId()
        {	//139502
            return 139502;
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
            id = readLong();
            return true;
        }
    }
}
