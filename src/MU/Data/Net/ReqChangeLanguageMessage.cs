/*
 * Carries a single language string. writing puts it into the stream with writeString, and reading
 * takes it back with readString. getId reports a fixed int for this class.
 */
namespace MU.Data.Net
{
    ///<summary>
    ///切换语言
    ///</summary>
    public class ReqChangeLanguageMessage : Message
    {
        ///<summary>
        ///语言编码
        ///</summary>
        private string _language;

        public ReqChangeLanguageMessage()
        {
        }

        public string language
        {
            get
            {
                return this._language;
            }
            set
            {
                this._language = value;
            }
        }

        protected override bool writing()
        {

            writeString(language);

            return true;
        }

        public override int getId()
        {
            return 100213;
        }

        /// <summary>
        /// Returns null, as getServer does. Neither method is marked override.
        /// </summary>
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

            language = readString();

            return true;
        }
    }
}
