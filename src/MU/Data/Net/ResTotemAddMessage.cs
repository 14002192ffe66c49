/*
 * Wraps a single TotemEquipInfo bean. It is serialized with writeBean and read back with readBean
 * of TotemEquipInfo, so its bytes match that bean's own layout, including its attribute list.
 */
namespace MU.Data.Net
{
    ///<summary>
    ///添加图腾装备通知
    ///
    ///@version generate
    ///</summary>
    public class ResTotemAddMessage : Message
    {
        ///<summary>
        ///装备信息
        ///</summary>
        private TotemEquipInfo _info;

        public ResTotemAddMessage()
        {
        }

        public TotemEquipInfo info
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
        /// info starts null and goes to writeBean as is, so it must be assigned before sending.
        /// </summary>
        protected override bool writing()
        {

            writeBean(info);

            return true;
        }

        public override int getId()
        {
            return 528311;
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

            info = readBean<TotemEquipInfo>();

            return true;
        }
    }
}
