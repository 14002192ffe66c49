/*
 * Message with id 128000 and an empty body: writing() and reading() return true without touching
 * the stream.
 */
using System.Net.Sockets;
namespace MU.Data.Net
{
    public class ReqLostTowerInfoMessage : Message
    {
        #region Reading and Writing
        protected override bool writing()
        {
            return true;
        }
        #endregion
        #region MessageInterface
        /// <summary>
        /// The returned id is the only thing that distinguishes this message, because the body
        /// carries nothing.
        /// </summary>
        public override int getId()
        {
            return 128000;
        }
        /// <summary>
        /// Returns null, as getQueue and getServer do in every message here.
        /// </summary>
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
