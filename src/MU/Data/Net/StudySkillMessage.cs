/*
 * Message pairing an Int32 skillModelId with an Int64 bookId. The int is written first and the
 * long second, and reading follows the same order, so bookId is always the last value on the wire.
 * getQueue and getServer return null.
 */
using System;
namespace MU.Data.Net
{
    public class StudySkillMessage : Message
    {

        private Int32 _skillModelId;
        public Int32 skillModelId
        {
            get { return _skillModelId; }
            set { _skillModelId = value; }
        }
        private Int64 _bookId;
        public Int64 bookId
        {
            get { return _bookId; }
            set { _bookId = value; }
        }



        public StudySkillMessage()
        {
        }
        protected override bool writing()
        {
            writeInt(skillModelId);
            writeLong(bookId);
            return true;
        }


        public override int getId()
        {
            return 107201;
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
            this.bookId = readLong();
            return true;
        }

    }

}
