/*
 * Carries one shop goods entry and serializes it field by field through the inherited write and
 * read helpers. The writing and reading overrides must walk the same sequence: an int, a byte, a
 * string, then eight ints. That way each value written by one side lands in the matching property
 * on the other.
 */
namespace MU.Data.Net
{
	public class GoodsItemInfo : Bean {
		private int _id;
		public  int id  {
			set {_id = value;}
			get { return _id; }
		}
		
		private byte _type;
		public  byte type  {
			set {_type = value;}
			get { return _type; }
		}
		
		private string _goods;
		//物品列表goodsA1,goodsA2,goodsA3,goodsA4,数量,goodsB1,goodsB2
		public  string goods  {
			set {_goods = value;}
			get { return _goods; }
		}
		
		private int _price;
		public  int price  {
			set {_price = value;}
			get { return _price; }
		}
		
		private int _discount;
		public  int discount  {
			set {_discount = value;}
			get { return _discount; }
		}
		
		private int _realPrice;
		public  int realPrice  {
			set {_realPrice = value;}
			get { return _realPrice; }
		}
		
		private int _buyCount;
		public  int buyCount  {
			set {_buyCount = value;}
			get { return _buyCount; }
		}
		
		private int _buyLimit;
		public  int buyLimit  {
			set {_buyLimit = value;}
			get { return _buyLimit; }
		}
		
		private int _worldLimit;
		public  int worldLimit  {
			set {_worldLimit = value;}
			get { return _worldLimit; }
		}
		
		private int _pos;
		public  int pos  {
			set {_pos = value;}
			get { return _pos; }
		}
		
		private int _goldType;
		public  int goldType  {
			set {_goldType = value;}
			get { return _goldType; }
		}

		/// <summary>
		/// The order of these calls is the wire layout. Inserting, removing or swapping a call
		/// shifts every later field for the reader, so reading must change in step. Always reports
		/// success.
		/// </summary>
		protected override bool writing() {
			writeInt(id);
			writeByte(type);
			writeString(goods);
			writeInt(price);
			writeInt(discount);
			writeInt(realPrice);
			writeInt(buyCount);
			writeInt(buyLimit);
			writeInt(worldLimit);
			writeInt(pos);
			writeInt(goldType);
			return true;
		}

		/// <summary>
		/// Mirrors writing call for call, assigning each value through its property.
		/// </summary>
		protected override bool reading() {
			this.id  = readInt();
			this.type  = readByte();
			this.goods  = readString();
			this.price  = readInt();
			this.discount  = readInt();
			this.realPrice  = readInt();
			this.buyCount  = readInt();
			this.buyLimit  = readInt();
			this.worldLimit  = readInt();
			this.pos  = readInt();
			this.goldType  = readInt();
			return true;
		}


	}
}
