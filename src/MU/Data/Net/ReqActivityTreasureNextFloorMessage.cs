/*
 * A request with an empty body: writing and reading both return true without touching the stream.
 * The constant from getId is the only data this class supplies, and getQueue and getServer return
 * null.
 */
namespace MU.Data.Net
{
    public class ReqActivityTreasureNextFloorMessage : Message
    {
        // ---------------------------------------

        //----------------------------------------
        public ReqActivityTreasureNextFloorMessage()
        {

        }

        //------------------------------------------
        protected override bool writing()
        {
            return true;
        }

        public override int getId()
        {	//700226
            return 700226;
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
            return true;
        }
    }
}
