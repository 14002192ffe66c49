/*
 * Carries two integers, maxEliteId then challengingEliteId, through the Message serialization
 * hooks. writing and reading handle them in the same order, so the second value is always read
 * from the slot after the first.
 */
using System;

namespace MU.Data.Net
{
    public class ResElitePanelMessage : Message
    {
        private Int32 _maxEliteId;
        private Int32 _challengingEliteId;

        public ResElitePanelMessage()
        {
        }

        public Int32 maxEliteId
        {
            get { return _maxEliteId; }
            set { _maxEliteId = value; }
        }

        public Int32 challengingEliteId
        {
            get { return _challengingEliteId; }
            set { _challengingEliteId = value; }
        }

        protected override bool writing()
        {
            // Order matters: reading assigns the first integer to maxEliteId, so swapping these
            // two calls without also swapping reading would exchange the values.
            this.writeInt(this.maxEliteId);
            this.writeInt(this.challengingEliteId);

            return true;
        }

        public override int getId()
        {
            return 700038;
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
            maxEliteId = this.readInt();
            challengingEliteId = this.readInt();

            return true;
        }
    }
}
