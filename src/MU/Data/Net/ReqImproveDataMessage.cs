/*
 * Request whose payload is one phone string, written by writing() and read by reading(). getId()
 * returns 103214.
 */
namespace MU.Data.Net
{
    /// <summary>完善角色信息</summary>
    public class ReqImproveDataMessage : Message
    {
        /// <summary>
        /// This class makes no format or length check; whatever string is set goes out through
        /// writeString.
        /// </summary>
        private string _phone;
        /// <summary>电话号码</summary>
        public string phone { get { return _phone; } set { _phone = value; } }


        public ReqImproveDataMessage()
        {
        }

        protected override bool writing()
        {
            writeString(phone);
            return true;
        }

        public override int getId()
        {
            return 103214;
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
            phone = readString();
            return true;
        }
    }
}
