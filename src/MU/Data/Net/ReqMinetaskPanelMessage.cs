/*
 * Message with id 136000 and an empty body; writing() and reading() return true without touching
 * the stream.
 */
using System.Net.Sockets;
namespace MU.Data.Net
{
    public class ReqMinetaskPanelMessage : Message
    {
        #region Reading and Writing
        /// <summary>
        /// No fields are written, so getId() alone distinguishes this message.
        /// </summary>
        protected override bool writing()
        {
            return true;
        }
        #endregion
        #region MessageInterface
        public override int getId()
        {
            return 136000;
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
