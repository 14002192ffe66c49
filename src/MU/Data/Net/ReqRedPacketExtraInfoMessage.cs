/*
 * Carries no fields at all. Both writing and reading return true immediately, so the message
 * consists only of the type identifier that getId returns.
 */
namespace MU.Data.Net
{
    public class ReqRedPacketExtraInfoMessage : Message
    {
        public ReqRedPacketExtraInfoMessage()
        {
        }

        protected override bool writing()
        {
            return true;
        }
        public override int getId()
        {
            return 730138;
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
