/*
 * Holds one 32-bit integer, seconds, and moves it through a Message payload: writing emits it with
 * writeInt and reading restores it with readInt, so the payload is exactly that one value.
 */
using System;

namespace MU.Data.Net
{
    public class ResEliteCountdownMessage : Message
    {
        private Int32 _seconds;

        public ResEliteCountdownMessage()
        {
        }

        public Int32 seconds
        {
            get { return _seconds; }
            set { _seconds = value; }
        }

        protected override bool writing()
        {
            this.writeInt(this.seconds);

            return true;
        }

        public override int getId()
        {
            return 700041;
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
            seconds = this.readInt();

            return true;
        }
    }
}
