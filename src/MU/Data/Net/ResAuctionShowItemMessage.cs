/*
 * Message with two ints, viplv and vipType, then a nested AuctionInfoBean and a trailing byte
 * isKingCity. writing emits them in that order and delegates the nested object to writeBean;
 * reading rebuilds it with readBean<AuctionInfoBean>() between the ints and the byte. getId
 * returns 512009.
 */
namespace MU.Data.Net
{
    public class ResAuctionShowItemMessage : Message
    {
        private int _viplv;

        private int _vipType;

        /// <summary>
        /// Stays null until it is assigned or filled by reading.
        /// </summary>
        private AuctionInfoBean _auctionInfo = null;

        private byte _isKingCity;

        public ResAuctionShowItemMessage() { }
        #region Getter & Setter
          
        public int viplv
        {
            get { return this._viplv; }
            set { this._viplv = value; }
        }
        
        public int vipType
        {
            get { return this._vipType; }
            set { this._vipType = value; }
        }
        
        public AuctionInfoBean auctionInfo
        {
            get { return this._auctionInfo; }
            set { this._auctionInfo = value; }
        }
        
        public byte isKingCity
        {
            get { return this._isKingCity; }
            set { this._isKingCity = value; }
        }
        #endregion
        protected override bool  writing()
        {
            writeInt(viplv);
            writeInt(vipType);
            writeBean(auctionInfo);
            writeByte(isKingCity);
            return true;
        }
        public override int getId()
        {
            return 512009;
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
            viplv = readInt();
            vipType = readInt();
            // The byte after this is read only once the nested bean has been consumed, so any
            // layout change inside AuctionInfoBean moves where isKingCity is found.
            auctionInfo = this.readBean<AuctionInfoBean>();
            isKingCity = readByte();
            return true;
        }
    }
}
