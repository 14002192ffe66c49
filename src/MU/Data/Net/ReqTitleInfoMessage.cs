/*
 * Has no payload. writing and reading return true without touching the stream, so only the class
 * and its getId value matter.
 */
namespace MU.Data.Net
{
    ///<summary>
    ///请求称号信息
    ///
    ///@version generate
    ///
    ///</summary>
    public class ReqTitleInfoMessage : Message
    {

        public ReqTitleInfoMessage()
        {
        }

        /// <summary>
        /// Nothing is written, so the body is empty.
        /// </summary>
        protected override bool writing()
        {

            return true;
        }

        public override int getId()
        {
            return 529209;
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

            return true;
        }
    }
}
