/*
 * Message with id 740205 and an empty body; writing() and reading() return true without touching
 * the stream.
 */
using System.Net.Sockets;
namespace MU.Data.Net
{
    public class ReqMarketingQuerySelfMessage : Message
    {
        #region Reading and Writing
        /// <summary>
        /// Nothing is written, so the message is identified only by the id from getId().
        /// </summary>
        protected override bool writing()
        {
            return true;
        }
        #endregion
        #region MessageInterface
        public override int getId()
        {
            return 740205;
        }
        public string getQueue()
        {
            return null;
        }
        public string getServer()
        {
            return null;
        }
        #endregion
        #region Reading and Writing
        protected override bool reading()
        {
            return true;
        }
        #endregion
    }
}
