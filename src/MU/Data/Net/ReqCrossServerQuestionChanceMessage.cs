/*
 * A request with an empty body: writing and reading return true without reading or writing any
 * field. getId's constant is the only data this class supplies, and getQueue and getServer return
 * null.
 */
namespace MU.Data.Net
{
    public class ReqCrossServerQuestionChanceMessage : Message
    {
        // ---------------------------------------

        //----------------------------------------
        public ReqCrossServerQuestionChanceMessage()
        {

        }

        //------------------------------------------
        protected override bool writing()
        {
            return true;
        }

        public override int getId()
        {	//700129
            return 700129;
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
