/*
 * Message whose entire body is one nested EquipInfo, written through writeBean and rebuilt with
 * readBean<EquipInfo>(); getId returns 107006.
 */
namespace MU.Data.Net
{
    public class ResEquipChangeMessage : Message
    {
        /// <summary>
        /// Stays null until it is assigned or until reading fills it from
        /// readBean&lt;EquipInfo&gt;().
        /// </summary>
        private EquipInfo _equipInfo = null;

        public ResEquipChangeMessage() { }
        #region Getter & Setter
          
        public EquipInfo equipInfo
        {
            get { return this._equipInfo; }
            set { this._equipInfo = value; }
        }
        #endregion
        protected override bool  writing()
        {
            writeBean(equipInfo);
            return true;
        }
        public override int getId()
        {
            return 107006;
        }
        /// <summary>
        /// 应答消息队列
        /// </summary>
        /// <returns></returns>
        public string getQueue() { return null; }
        /// <summary>
        /// 本消息应该发往的服务器类型
        /// </summary>
        /// <returns></returns>
        public string getServer() { return null; }
        protected override bool  reading()
        {
            equipInfo = this.readBean<EquipInfo>();
            return true;
        }
    }
}
