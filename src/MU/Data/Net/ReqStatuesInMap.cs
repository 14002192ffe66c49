/*
 * A request with an empty body: writing and reading return true without touching any field. Only
 * the getId constant sets it apart, and getQueue and getServer return null.
 */
namespace MU.Data.Net
{
    public class ReqStatuesInMap : Message
    {
        // ---------------------------------------

        //----------------------------------------
        public ReqStatuesInMap()
        {

        }

        //------------------------------------------
        protected override bool writing()
        {
            return true;
        }

        public override int getId()
        {	//139503
            return 139503;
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
