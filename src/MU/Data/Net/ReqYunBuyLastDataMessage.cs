/*
 * Carries one int activity id. writing sends it with writeInt and reading reads it back with
 * readInt. getId returns the message constant, and getQueue and getServer return null.
 */
namespace MU.Data.Net
{
    public class ReqYunBuyLastDataMessage : Message
    {
        // ---------------------------------------
        private int _activityId;

        //----------------------------------------
        public ReqYunBuyLastDataMessage()
        {

        }

        public int activityId
        {
            get { return _activityId; }
            set { _activityId = value; }
        }

        //------------------------------------------
        protected override bool writing()
        {
            // The activity id is the whole body. Adding a field means adding a matching read at
            // the same position in reading.
            writeInt(activityId);
            return true;
        }

        public override int getId()
        {	//700119
            return 700119;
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
            return true;
        }
    }
}
