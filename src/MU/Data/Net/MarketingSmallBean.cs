/*
 * Summarises one marketplace listing: item id, unit price, quantity, total price, model id,
 * battle, quality, rare star and a password flag. ResMarketingQueryMessage and
 * ResMarketingQuerySelfMessage decode lists of it, ResMarketingRefreshMessage decodes a single
 * one, and ResMarketingShowItemMessage embeds one as auctionInfo. Because of that, any change to
 * the nine-field order here changes the layout of all four messages.
 */
using System.Net.Sockets;
namespace MU.Data.Net
{
    public class MarketingSmallBean : Bean
    {
        private long _itemId;
        private int _unitPrice;
        /// <summary>
        /// num is an int in memory but travels through writeShort and readShort. It is the only
        /// field here whose wire width is narrower than its C# type, so quantities must stay within
        /// the short range.
        /// </summary>
        private int _num;
        /// <summary>
        /// Sent as its own field. Nothing here computes it from unitPrice and num or checks it
        /// against them.
        /// </summary>
        private int _totalPrice;
        private int _itemModelId;
        private int _battle;
        private int _quality;
        private byte _rareStar;
        /// <summary>
        /// A byte flag rather than a bool, written and read as one byte in the last position.
        /// </summary>
        private byte _hasPassword;
        public long itemId
        {
            get
            {
                return _itemId;
            }
            set
            {
                _itemId = value;
            }
        }
        public int unitPrice
        {
            get
            {
                return _unitPrice;
            }
            set
            {
                _unitPrice = value;
            }
        }
        public int num
        {
            get
            {
                return _num;
            }
            set
            {
                _num = value;
            }
        }
        public int totalPrice
        {
            get
            {
                return _totalPrice;
            }
            set
            {
                _totalPrice = value;
            }
        }
        public int itemModelId
        {
            get
            {
                return _itemModelId;
            }
            set
            {
                _itemModelId = value;
            }
        }
        public int battle
        {
            get
            {
                return _battle;
            }
            set
            {
                _battle = value;
            }
        }
        public int quality
        {
            get
            {
                return _quality;
            }
            set
            {
                _quality = value;
            }
        }
        public byte rareStar
        {
            get
            {
                return _rareStar;
            }
            set
            {
                _rareStar = value;
            }
        }
        public byte hasPassword
        {
            get
            {
                return _hasPassword;
            }
            set
            {
                _hasPassword = value;
            }
        }
        #region Reading and Writing
        /// <summary>
        /// Wire order: long itemId, int unitPrice, short num, int totalPrice, int itemModelId, int
        /// battle, int quality, byte rareStar, byte hasPassword.
        /// </summary>
        protected override bool writing()
        {
            writeLong(itemId);
            writeInt(unitPrice);
            writeShort(num);
            writeInt(totalPrice);
            writeInt(itemModelId);
            writeInt(battle);
            writeInt(quality);
            writeByte(rareStar);
            writeByte(hasPassword);
            return true;
        }
        #region Reading and Writing
        /// <summary>
        /// Consumes the fields in writing()'s order. The short read for num widens into the int
        /// property.
        /// </summary>
        protected override bool reading()
        {
            this.itemId = this.readLong();
            this.unitPrice = this.readInt();
            this.num = this.readShort();
            this.totalPrice = this.readInt();
            this.itemModelId = this.readInt();
            this.battle = this.readInt();
            this.quality = this.readInt();
            this.rareStar = this.readByte();
            this.hasPassword = this.readByte();
            return true;
        }
        #endregion
        #endregion
    }
}
