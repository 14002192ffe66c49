/*
 * Builds a shop purchase request from sixteen int fields. The first fields say which NPC, sale
 * entry, quantity, cost type and template, and the rest are the amounts spent per currency and
 * their original amounts. writing() emits every field with writeInt and reading() reads them back
 * in the same order. The layout is therefore a fixed run of sixteen ints with no length prefix and
 * no optional parts. Inserting, removing or reordering a field shifts every field after it for
 * whichever side decodes the message. getId() returns 105201, and getQueue() and getServer()
 * return null.
 */
using System;
namespace MU.Data.Net
{
	 public class ReqBuyItemMessage : Message
	{
		
		private int _npcId;
		
		private int _sellId;
		
		private int _num;
		
		private int _costType;
		
		private int _modelId;
		
		/// <summary>
		/// The current-cost fields from _coin to _points go on the wire first, then the original
		/// amounts. _souldiamond sits between _originalBindGold and _originasouldiamond.
		/// </summary>
		private int _coin;

        private int _gold;

        private int _bindgold;

        private int _contribute;

        private int _points;

        private int _originalCoin;

        private int _originalGold;

        private int _originalBindGold;

        private int _souldiamond;

        private int _originasouldiamond;

        private int _originalPoints;

        /// <summary>
        /// NPCId
        /// </summary>
        public int npcId
        {
            get { return _npcId; }
            set { this._npcId = value; }
        }

        /// <summary>
        /// 出售编号
        /// </summary>
        public int sellId
        {
            get { return _sellId; }
            set { this._sellId = value; }
        }

        /// <summary>
        /// 购买数量
        /// </summary>
        public int num
        {
            get { return _num; }
            set { this._num = value; }
        }

        /// <summary>
        /// 花费类型
        /// </summary>
        public int costType
        {
            get { return _costType; }
            set { this._costType = value; }
        }

        /// <summary>
        /// 模版ID
        /// </summary>
        public int modelId
        {
            get { return _modelId; }
            set { this._modelId = value; }
        }

        /// <summary>
        /// 花费 铜钱
        /// </summary>
        public int coin
        {
            get { return _coin; }
            set { this._coin = value; }
        }

        /// <summary>
        /// 花费 元宝
        /// </summary>
        public int gold
        {
            get { return _gold; }
            set { this._gold = value; }
        }

        /// <summary>
        /// 花费 绑定元宝
        /// </summary>
        public int bindgold
        {
            get { return _bindgold; }
            set { this._bindgold = value; }
        }

        /// <summary>
        /// 花费 贡献度
        /// </summary>
        public int contribute
        {
            get { return _contribute; }
            set { this._contribute = value; }
        }

        /// <summary>
        /// 花费 积分
        /// </summary>
        public int points
        {
            get { return _points; }
            set { this._points = value; }
        }

        /// <summary>
        /// 花费 原始铜钱
        /// </summary>
        public int originalCoin
        {
            get { return _originalCoin; }
            set { this._originalCoin = value; }
        }
        
        /// <summary>
        /// 花费 原始元宝
        /// </summary>
        public int originalGold
        {
            get { return _originalGold; }
            set { this._originalGold = value; }
        }
        
        /// <summary>
        /// 花费 原始绑定元宝
        /// </summary>
        public int originalBindGold
        {
            get { return _originalBindGold; }
            set { this._originalBindGold = value; }
        }

        /// <summary>
        /// 灵魂钻石
        /// </summary>
        public int souldiamond
        {
            get { return _souldiamond; }
            set { this._souldiamond = value; }
        }

        /// <summary>
        /// 灵魂钻石
        /// </summary>
        public int originasouldiamond
        {
            get { return _originasouldiamond; }
            set { this._originasouldiamond = value; }
        }

        /// <summary>
        /// 花费 竞技积分
        /// </summary>
        public int originalPoints
        {
            get { return _originalPoints; }
            set { this._originalPoints = value; }
        }

		public ReqBuyItemMessage()
		{

		}
		
		protected override bool writing()
		{
			
			// The first five ints say what is bought and how: NPC, sale entry, quantity, cost type
			// and template.
			writeInt(npcId);
			
			writeInt(sellId);
			
			writeInt(num);
			
			writeInt(costType);
			
			writeInt(modelId);
			
			// From here on each int is a currency amount. A currency the purchase does not use is
			// still sent with whatever its property holds, which is 0 for a new instance.
			writeInt(coin);

            writeInt(gold);

            writeInt(bindgold);

            writeInt(contribute);

            writeInt(points);

            // All original amounts follow all current amounts, so the current and original values
            // of one currency are not next to each other on the wire.
            writeInt(originalCoin);

            writeInt(originalGold);

            writeInt(originalBindGold);

            // The soul-diamond amount comes between originalBindGold and originasouldiamond, and
            // reading() mirrors that exact position.
            writeInt(souldiamond);

            writeInt(originasouldiamond);

            writeInt(originalPoints);
			
			return true;
		}

		/// <summary>
		 /// 获取消息ID
		 /// </summary>  
		public override int getId()
		{
			return 105201;
		}
		
		public String getQueue()
		{
		    return null;
		}

        public String getServer()
        {
            return null;
        }
		
		protected override bool reading()
		{
			
			// This must read in exactly the order writing() emits, because each readInt takes the
			// next int whatever the field name.
			npcId = readInt();
			
			sellId = readInt();
			
			num = readInt();
			
			costType = readInt();
			
			modelId = readInt();
			
			coin = readInt();

            gold = readInt();

            bindgold = readInt();

            contribute = readInt();

            points = readInt();

            originalCoin = readInt();

            originalGold = readInt();

            originalBindGold = readInt();

            souldiamond = readInt();

            originasouldiamond = readInt();

            originalPoints = readInt();
			
			return true;
		}
	}
}
