/*
 * Moves five fields through a Message payload: a 64-bit dungeonId followed by four 32-bit
 * integers, type, moduleId, endTime and angerValue. writing and reading handle them in identical
 * order, and each side uses the long call only for dungeonId.
 */
using System;

namespace MU.Data.Net
{
    public class ResEquipRefineMessage : Message
    {
        /// <summary>
        /// This dungeonId is an Int64, while ResEndlessChallengeSuccessMessage keeps its dungeonId
        /// as an Int32, so values cannot pass from this one to that one without a narrowing cast.
        /// </summary>
        private Int64 _dungeonId;
        private Int32 _type;
        private Int32 _moduleId;
        private Int32 _endTime;
        private Int32 _angerValue;

        public ResEquipRefineMessage()
        {
        }

        public Int64 dungeonId
        {
            get { return _dungeonId; }
            set { _dungeonId = value; }
        }

        public Int32 type
        {
            get { return _type; }
            set { _type = value; }
        }

        public Int32 moduleId
        {
            get { return _moduleId; }
            set { _moduleId = value; }
        }

        public Int32 endTime
        {
            get { return _endTime; }
            set { _endTime = value; }
        }

        public Int32 angerValue
        {
            get { return _angerValue; }
            set { _angerValue = value; }
        }

        protected override bool writing()
        {
            this.writeLong(this.dungeonId);
            this.writeInt(this.type);
            this.writeInt(this.moduleId);
            this.writeInt(this.endTime);
            this.writeInt(this.angerValue);

            return true;
        }

        public override int getId()
        {
            return 700082;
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
            dungeonId = this.readLong();
            type = this.readInt();
            moduleId = this.readInt();
            // endTime is a plain Int32 taken straight from the payload; no conversion or unit
            // change is applied here.
            endTime = this.readInt();
            angerValue = this.readInt();

            return true;
        }
    }
}
