/*
 * Defines a message with id 600212 and no payload: reading() and writing() move no data and report
 * success, so only the id travels.
 */
namespace MU.Data.Net
{
    public class ReqUseOnceMessage : Message
    {
        public ReqUseOnceMessage() { }
        public override int getId()
        {
            return 600212;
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
        protected override bool writing()
        {
            return true;
        }
    }
}
