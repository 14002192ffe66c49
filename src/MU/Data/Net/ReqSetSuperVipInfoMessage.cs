/*
 * Request message with six fields: goldLimit, the three strings name, qq and picture, then level
 * and onOff as ints. writing emits them in that order and reading assigns them back in the same
 * order; getId returns 563302.
 */
namespace MU.Data.Net
{
    public class ReqSetSuperVipInfoMessage : Message
    {
        private int _goldLimit;

        private string _name;

        private string _qq;

        private string _picture;

        /// <summary>
        /// Explicitly set to 0, which is also the int default, so an unset level goes out as 0.
        /// </summary>
        private int _level = 0;

        private int _onOff;

        public ReqSetSuperVipInfoMessage() { }
        #region Getter & Setter
          
        public int goldLimit
        {
            get { return this._goldLimit; }
            set { this._goldLimit = value; }
        }
        
        public string name
        {
            get { return this._name; }
            set { this._name = value; }
        }
        
        public string qq
        {
            get { return this._qq; }
            set { this._qq = value; }
        }
        
        public string picture
        {
            get { return this._picture; }
            set { this._picture = value; }
        }
        
        public int level
        {
            get { return this._level; }
            set { this._level = value; }
        }
        
        public int onOff
        {
            get { return this._onOff; }
            set { this._onOff = value; }
        }
        #endregion
        /// <summary>
        /// Layout is int goldLimit, string name, string qq, string picture, int level, int onOff;
        /// the strings stay null until set and are handed to writeString unchanged.
        /// </summary>
        protected override bool  writing()
        {
            writeInt(goldLimit);
            writeString(name);
            writeString(qq);
            writeString(picture);
            writeInt(level);
            writeInt(onOff);
            return true;
        }
        public override int getId()
        {
            return 563302;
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
        /// <summary>
        /// Reads must follow writing's order exactly; swapping two of the strings would put each
        /// value in the wrong property with no type error to flag it.
        /// </summary>
        protected override bool  reading()
        {
            goldLimit = readInt();
            name = readString();
            qq = readString();
            picture = readString();
            level = readInt();
            onOff = readInt();
            return true;
        }
    }
}
