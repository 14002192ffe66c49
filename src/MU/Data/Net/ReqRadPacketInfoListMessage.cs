/*
 * Message with an empty payload: writing and reading return true without touching the stream, so
 * getId's constant is the only data that distinguishes it.
 */
namespace MU.Data.Net
{
    public class ReqRadPacketInfoListMessage : Message
    {
        public ReqRadPacketInfoListMessage()
        {
        }

        protected override bool writing()
        {
            return true;
        }
        public override int getId()
        {
            return 730134;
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
