/*
 * Wraps a single TitleInfo bean. It is sent through writeBean and restored with readBean of
 * TitleInfo, so its bytes are exactly what TitleInfo's own writing produces: an int, a byte, then
 * an int.
 */
namespace MU.Data.Net
{
    ///<summary>
    ///获得称号
    ///
    ///@version generate
    ///</summary>
    public class ResGetTitleMessage : Message
    {
        ///<summary>
        ///称号信息
        ///</summary>
        private TitleInfo _info;

        public ResGetTitleMessage()
        {
        }

        public TitleInfo info
        {
            get
            {
                return this._info;
            }
            set
            {
                this._info = value;
            }
        }

        /// <summary>
        /// info starts null and is passed to writeBean as is, so assign it before writing.
        /// </summary>
        protected override bool writing()
        {

            writeBean(info);

            return true;
        }

        public override int getId()
        {
            return 529207;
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

            info = readBean<TitleInfo>();

            return true;
        }
    }
}
