/*
 * Holds an endTime long and two strings, clientIcon and clientShow, and serializes them as one
 * long followed by the two strings in that order; reading consumes them identically.
 */
namespace MU.Data.Net
{
    public class ResFireworksRevelMessage : Message 
    {
        private long _endTime;

        private string _clientIcon;

        private string _clientShow;

        /// <summary>
        /// 构造函数
        /// </summary>
        public ResFireworksRevelMessage()
        {
        }

        public long endTime
        {
            get { return _endTime; }
            set
            {
                _endTime = value;
            }
        }

        public string clientIcon
        {
            get { return _clientIcon; }
            set
            {
                _clientIcon = value;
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
        /// The two strings sit back to back, so only their position separates clientIcon from
        /// clientShow. A swap in one method alone would exchange them.
        /// </summary>
        protected override bool writing()
        {
            this.writeLong(this.endTime);
            this.writeString(this.clientIcon);
            this.writeString(this.clientShow);

            return true;
        }

        /// <summary>
        /// Returns a constant id shared by every instance.
        /// </summary>
        public override int getId()
        {
            return 700095;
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
            this.endTime = this.readLong();
            this.clientIcon = this.readString();
            this.clientShow = this.readString();

            return true;
        }
    }

}
