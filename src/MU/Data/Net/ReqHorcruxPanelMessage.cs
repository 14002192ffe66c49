/*
 * Message with no fields: writing and reading touch nothing and return true, so only the
 * identifier from getId distinguishes it from other messages.
 */
namespace MU.Data.Net
{
    public class ReqHorcruxPanelMessage : Message
    {
        public ReqHorcruxPanelMessage()
        {
        }

        protected override bool writing()
        {
            return true;
        }
        public override int getId()
        {
            return 127001;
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
