/*
 * Message with one int questionId as its whole payload, written by writeInt and read by readInt.
 * getId supplies the constant type identifier.
 */
namespace MU.Data.Net
{
    public class ResGuildQuestionMessage : Message
    {
        private int _questionId;
        public ResGuildQuestionMessage()
        {
        }

        public int questionId
        {
            get
            {
                return _questionId;
            }
            set
            {
                _questionId = value;
            }
        }

        protected override bool writing()
        {
            // Only one field is written, so the payload is exactly one int, and reading must stay
            // a single readInt to match.
            writeInt(questionId);
            return true;
        }
        public override int getId()
        {
            return 730366;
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
            questionId = readInt();
            return true;
        }

    }
}
