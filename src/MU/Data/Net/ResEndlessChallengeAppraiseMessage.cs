/*
 * Packs four values, dungeonPrototype, dungeinId, roundTimeLimit and appraise, into a Message
 * payload and unpacks them in the same order. Three are 32-bit integers and dungeinId is a 64-bit
 * long, so it uses writeLong and readLong; using the int calls for it would shift every later
 * field.
 */
using System;

namespace MU.Data.Net
{
    public class ResEndlessChallengeAppraiseMessage : Message
    {
        private Int32 _dungeonPrototype;
        private Int64 _dungeinId;
        private Int32 _roundTimeLimit;
        private Int32 _appraise;

        public ResEndlessChallengeAppraiseMessage()
        {
        }

        public Int32 dungeonPrototype
        {
            get { return _dungeonPrototype; }
            set { _dungeonPrototype = value; }
        }

        public Int64 dungeinId
        {
            get { return _dungeinId; }
            set { _dungeinId = value; }
        }

        public Int32 roundTimeLimit
        {
            get { return _roundTimeLimit; }
            set { _roundTimeLimit = value; }
        }

        public Int32 appraise
        {
            get { return _appraise; }
            set { _appraise = value; }
        }

        protected override bool writing()
        {
            this.writeInt(this.dungeonPrototype);
            this.writeLong(this.dungeinId);
            this.writeInt(this.roundTimeLimit);
            this.writeInt(this.appraise);

            return true;
        }

        public override int getId()
        {
            // The id returned here differs from that of every other message class in these files,
            // for example ResEndlessChallengePanelMessage's 701201, so it can tell this payload
            // apart.
            return 701200;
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
            dungeonPrototype = this.readInt();
            dungeinId = this.readLong();
            roundTimeLimit = this.readInt();
            appraise = this.readInt();

            return true;
        }
    }
}
