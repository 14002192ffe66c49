/*
 * A request with no body: writing and reading both return true and leave the stream alone. getId's
 * constant is the only data this class supplies, and getQueue and getServer return null.
 */
namespace MU.Data.Net
{
    public class ReqYunBuyMessage : Message
    {
        // ---------------------------------------

        //----------------------------------------
        public ReqYunBuyMessage()
        {

        }

        //------------------------------------------
        protected override bool writing()
        {
            return true;
        }

        public override int getId()
        {	//700122
            return 700122;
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
