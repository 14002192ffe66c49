/*
 * Carries a single int title id, written with writeInt and read with readInt. ResShowTitleMessage
 * has the same layout.
 */
namespace MU.Data.Net
{
    ///<summary>
    ///使用称号
    ///
    ///@version generate
    ///</summary>
    public class ResUseTitleMessage : Message
    {
        ///<summary>
        ///称号 id
        ///</summary>
        private int _titleId;

        public ResUseTitleMessage()
        {
        }

        public int titleId
        {
            get
            {
                return this._titleId;
            }
            set
            {
                this._titleId = value;
            }
        }

        protected override bool writing()
        {

            writeInt(titleId);

            return true;
        }

        /// <summary>
        /// This constant is what tells this message apart from ResShowTitleMessage, which has the
        /// same payload.
        /// </summary>
        public override int getId()
        {
            return 529210;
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

            titleId = readInt();

            return true;
        }
    }
}
