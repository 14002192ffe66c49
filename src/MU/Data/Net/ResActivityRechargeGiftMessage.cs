/*
 * Carries a status byte, an endTime long and a clientShow string, and serializes them in that
 * order (one byte, one long, one string); reading consumes them the same way.
 */
namespace MU.Data.Net
{
    public class ResActivityRechargeGiftMessage : Message 
    {
        /// <summary>
        /// Stored as a byte, so only values 0 to 255 fit, and it is written with writeByte rather
        /// than as an int.
        /// </summary>
        private byte _status;

        private long _endTime;

        private string _clientShow;

        /// <summary>
        /// 构造函数
        /// </summary>
        public ResActivityRechargeGiftMessage()
        {
        }

        public byte status
        {
            get { return _status; }
            set
            {
                _status = value;
            }
        }

        public long endTime
        {
            get { return _endTime; }
            set
            {
                _endTime = value;
            }
        }

        public string clientShow
        {
            get { return _clientShow; }
            set
            {
                _clientShow = value;
            }
        }

        /// <summary>
        /// The byte-long-string sequence is the layout reading expects. Reordering either method
        /// alone would misread every field after the first.
        /// </summary>
        protected override bool writing()
        {
            this.writeByte(this.status);
            this.writeLong(this.endTime);
            this.writeString(this.clientShow);

            return true;
        }

        public override int getId()
        {
            return 700093;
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
            this.status = this.readByte();
            this.endTime = this.readLong();
            this.clientShow = this.readString();

            return true;
        }
    }

}
