/*
 * Message with skillModelId and grade as Int32 values and issuccess as a single Byte, in that
 * order. writing and reading agree on this order, and the byte comes last, so a field added after
 * it must be added to both methods.
 */
using System;
namespace MU.Data.Net
{
    public class SkillLingWuResultMessage : Message
    {

        private Int32 _skillModelId;
        public Int32 skillModelId
        {
            get { return _skillModelId; }
            set { _skillModelId = value; }
        }
        private Int32 _grade;
        public Int32 grade
        {
            get { return _grade; }
            set { _grade = value; }
        }
        /// <summary>
        /// This is a Byte rather than a Boolean and is sent with writeByte, so it can carry any
        /// byte value, not just two states.
        /// </summary>
        private Byte _issuccess;
        public Byte issuccess
        {
            get { return _issuccess; }
            set { _issuccess = value; }
        }



        public SkillLingWuResultMessage()
        {
        }
        protected override bool writing()
        {
            writeInt(skillModelId);
            writeInt(grade);
            writeByte(issuccess);
            return true;
        }


        public override int getId()
        {
            return 107105;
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
            this.skillModelId = readInt();
            this.grade = readInt();
            this.issuccess = readByte();
            return true;
        }

    }

}
