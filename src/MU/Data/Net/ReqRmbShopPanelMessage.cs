/*
 * A request with no body fields: writing and reading return true at once. The message is told
 * apart only by the constant from getId, and getQueue and getServer return null.
 */
namespace MU.Data.Net
{
    public class ReqRmbShopPanelMessage : Message
    {
        // ---------------------------------------

        //----------------------------------------
        public ReqRmbShopPanelMessage()
        {

        }

        //------------------------------------------
        protected override bool writing()
        {
            return true;
        }

        public override int getId()
        {	//700091
            return 700091;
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
