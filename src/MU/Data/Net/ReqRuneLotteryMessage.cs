/*
 * Carries one flag, isSingleLottery, as a network message, sent with writeBool and restored with
 * readBool, so the payload is a single boolean.
 */
using MU.Data.Net;

namespace MU.Data.Net
{
    public class ReqRuneLotteryMessage : Message
    {
        private bool _isSingleLottery;

        public ReqRuneLotteryMessage() { }

        /// <summary>
        /// Defaults to false until set, so a message sent without setting it carries false.
        /// </summary>
        public bool isSingleLottery
        {
            get { return _isSingleLottery; }
            set { _isSingleLottery = value; }
        }

        protected override bool writing()
        {
            writeBool(this.isSingleLottery);
            return true;
        }

        public override int getId()
        {
            return 731107;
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
            this.isSingleLottery = this.readBool();
            return true;
        }
    }

}
