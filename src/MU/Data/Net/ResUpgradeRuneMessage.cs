/*
 * Defines a network message with no payload: writing and reading do nothing but return true, so
 * the message is carried by its getId value alone.
 */
using MU.Data.Net;

namespace MU.Data.Net
{
    public class ResUpgradeRuneMessage : Message
    {
        public ResUpgradeRuneMessage() { }

        protected override bool writing()
        {
            return true;
        }

        public override int getId()
        {
            return 731304;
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
