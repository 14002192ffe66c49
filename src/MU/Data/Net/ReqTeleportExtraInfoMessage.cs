/*
 * Has an empty payload. writing and reading do nothing but return true, so the message carries
 * nothing beyond the int that getId reports.
 */
namespace MU.Data.Net
{
    ///<summary>
    ///请求传送阵额外信息协议
    ///
    ///@version generate
    ///
    ///</summary>
    public class ReqTeleportExtraInfoMessage : Message
    {

        public ReqTeleportExtraInfoMessage()
        {
        }

        /// <summary>
        /// Returns true without writing, so the serialized body is empty.
        /// </summary>
        protected override bool writing()
        {

            return true;
        }

        public override int getId()
        {
            return 101220;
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
