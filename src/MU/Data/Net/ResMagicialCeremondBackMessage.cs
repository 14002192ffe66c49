/*
 * Network message that carries an end time and a q_itemShow string, written to and read back from
 * the stream in one fixed order.
 */
namespace MU.Data.Net
{
    public class ResMagicialCeremondBackMessage : Message
    {
        private long _endTime;
        private string _q_itemShow;
        public ResMagicialCeremondBackMessage()
            : base()
        {
        }

        public long endTime
        {
            set { _endTime = value; }
            get { return _endTime; }
        }
        public string q_itemShow
        {
            set { _q_itemShow = value; }
            get { return _q_itemShow; }
        }

        /// <summary>
        /// Writes endTime as a long before q_itemShow, the same order reading() expects; changing
        /// one side alone would misalign every later field.
        /// </summary>
        protected override bool writing()
        {
            writeLong(endTime);
            writeString(q_itemShow);
            return true;
        }

        public override int getId()
        {
            return 700106;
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
            endTime = readLong();
            q_itemShow = readString();
            return true;
        }
    }
}
