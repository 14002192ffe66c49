/*
 * Carries a single title id as an int, written with writeInt and read with readInt.
 * ReqShowTitleMessage and ReqUseTitleMessage have the same one-int layout.
 */
namespace MU.Data.Net
{
    ///<summary>
    ///请求点亮称号
    ///
    ///@version generate
    ///
    ///</summary>
    public class ReqLightTitleMessage : Message
    {
        ///<summary>
        ///称号 id
        ///</summary>
        private int _titleId;

        public ReqLightTitleMessage()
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
        /// This constant is the only thing that tells this message apart from ReqShowTitleMessage
        /// and ReqUseTitleMessage, whose payloads are identical.
        /// </summary>
        public override int getId()
        {
            return 529206;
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
