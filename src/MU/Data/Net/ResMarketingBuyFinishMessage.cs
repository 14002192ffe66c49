/*
 * Message with id 740002 and an empty body; writing() and reading() return true without touching
 * the stream.
 */
using System.Net.Sockets;
namespace MU.Data.Net
{
    public class ResMarketingBuyFinishMessage : Message
    {
        #region Reading and Writing
        /// <summary>
        /// Nothing goes into the body, so only getId() identifies the message.
        /// </summary>
        protected override bool writing()
        {
            return true;
        }
        #endregion
        #region MessageInterface
        public override int getId()
        {
            return 740002;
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
