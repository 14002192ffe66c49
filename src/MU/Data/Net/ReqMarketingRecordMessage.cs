/*
 * Message with id 740208 and an empty body; writing() and reading() return true without touching
 * the stream.
 */
using System.Net.Sockets;
namespace MU.Data.Net
{
    public class ReqMarketingRecordMessage : Message
    {
        #region Reading and Writing
        /// <summary>
        /// Writes nothing, so the encoded body is empty and only getId() sets this message apart.
        /// </summary>
        protected override bool writing()
        {
            return true;
        }
        #endregion
        #region MessageInterface
        public override int getId()
        {
            return 740208;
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
