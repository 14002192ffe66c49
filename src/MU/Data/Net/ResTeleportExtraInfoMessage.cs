/*
 * Wraps one TeleportExtraBean and hands its bytes to writeBean and readBean of TeleportExtraBean.
 * getId reports a fixed int for this class.
 */
namespace MU.Data.Net
{
    ///<summary>
    ///传送阵额外信息协议
    ///
    ///@version generate
    ///
    ///</summary>
    public class ResTeleportExtraInfoMessage : Message
    {
        ///<summary>
        ///额外信息
        ///</summary>
        private TeleportExtraBean _bean;

        public ResTeleportExtraInfoMessage()
        {
        }

        public TeleportExtraBean bean
        {
            get
            {
                return this._bean;
            }
            set
            {
                this._bean = value;
            }
        }

        /// <summary>
        /// bean starts null and goes to writeBean without a check, so set it before writing. The
        /// payload layout is whatever TeleportExtraBean writes.
        /// </summary>
        protected override bool writing()
        {

            writeBean(bean);

            return true;
        }

        public override int getId()
        {
            return 101134;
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

            bean = readBean<TeleportExtraBean>();

            return true;
        }
    }
}
