/*
 * Transfers an integer maxId followed by a boolean firstPassedS; writing and reading list them in
 * that order, so the payload is an int, then a bool.
 */
using System;

namespace MU.Data.Net
{
    public class ResEndlessChallengePanelMessage : Message
    {
        private Int32 _maxId;
        private Boolean _firstPassedS;

        public ResEndlessChallengePanelMessage()
        {
        }

        public Int32 maxId
        {
            get { return _maxId; }
            set { _maxId = value; }
        }

        public Boolean firstPassedS
        {
            get { return _firstPassedS; }
            set { _firstPassedS = value; }
        }

        protected override bool writing()
        {
            this.writeInt(this.maxId);
            // The boolean goes last in both methods; putting it before maxId on only one side
            // would make the reader decode both values from the wrong positions.
            this.writeBool(this.firstPassedS);

            return true;
        }

        public override int getId()
        {
            return 701201;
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
            maxId = this.readInt();
            firstPassedS = this.readBool();

            return true;
        }
    }
}
