/*
 * Holds one q_banner_bid row: reading() takes an int id and then an int price from the stream, and
 * the properties expose both fields directly.
 */
using MU.Data.Config;

namespace MU.Data.Config
{
	///
	/// 表名: q_banner_bid
	/// 
	public class CBannerBid : CfgBean
	{
		public CBannerBid()
		{
		}

		public static string TableName = "q_banner_bid";

		private int _q_id;

		private int _q_price;


		public int q_id {
			get{ return _q_id; }
			set{ _q_id = value; }
		}

		public int q_price {
			get{ return _q_price; }
			set{ _q_price = value; }
		}


		protected override bool reading()
		{
			_q_id = readInt();
			_q_price = readInt();

			return true;
		}
	}
}
