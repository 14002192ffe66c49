/*
 * Carries one int title id, written with writeInt and read with readInt. getId reports a fixed int
 * for this class.
 */
namespace MU.Data.Net
{
    ///<summary>
    ///切换佩戴的称号
    ///
    ///@version generate
    ///</summary>
    public class ResShowTitleMessage : Message
    {
        ///<summary>
        ///称号 modelId
        ///</summary>
        private int _titleId;

        public ResShowTitleMessage()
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

        /// <summary>
        /// The body is this single int. ResUseTitleMessage has the same layout.
        /// </summary>
        protected override bool writing()
        {

            writeInt(titleId);

            return true;
        }

        public override int getId()
        {
            return 529215;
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
