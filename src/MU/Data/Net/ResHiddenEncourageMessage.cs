/*
 * Defines a message with no fields: writing and reading both return true without touching the
 * payload, so beyond the id from getId the class has nothing to serialize.
 */
using System;

namespace MU.Data.Net
{
    public class ResHiddenEncourageMessage : Message
    {
        public ResHiddenEncourageMessage()
        {
        }

        protected override bool writing()
        {
            return true;
        }

        public override int getId()
        {
            return 700055;
        }

        public String getQueue()
        {
            return null;
        }

        public String getServer()
        {
            return null;
        }

        protected override bool reading()
        {

            return true;
        }
    }
}
