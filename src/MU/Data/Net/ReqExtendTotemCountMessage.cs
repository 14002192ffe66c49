namespace MU.Data.Net
{
    ///<summary>
    ///请求扩展图腾数量
    ///</summary>
    public class ReqExtendTotemCountMessage : Message
    {

        public ReqExtendTotemCountMessage()
        {
        }

        /// <summary>
        /// Empty body: the request is identified only by its id.
        /// </summary>
        protected override bool writing()
        {

            return true;
        }

        public override int getId()
        {
            // Protocol id; it must match the server.
            return 528305;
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

            return true;
        }
    }
}
