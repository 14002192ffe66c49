
/*
 * Describes one shop item with eight fields, four ints and four strings, interleaved. writing
 * sends them in a fixed sequence and reading reads them back in the same sequence, so any field
 * added or moved must change at the same position in both methods.
 */
namespace MU.Data.Net
{
	/// <summary>
	/// 商城Item
	///
	/// </summary>
	public class RmbShopItemInfo : Bean
	{
		private int _q_sell;
		private string _q_pay;
		private int _q_first_charge;
		private string _q_name;
		private string _q_reward_exhibition;
		private string _q_product_ID;
		private int _q_diamonds;
		private int _q_activity_display;
		public RmbShopItemInfo()
		{
		}

		public int q_sell
		{
			get{
				return _q_sell;
			}
			set{
				_q_sell = value;
			}
		}

		public string q_pay
		{
			get{
				return _q_pay;
			}
			set{
				_q_pay = value;
			}
		}

		public int q_first_charge
		{
			get{
				return _q_first_charge;
			}
			set{
				_q_first_charge = value;
			}
		}

		public string q_name
		{
			get{
				return _q_name;
			}
			set{
				_q_name = value;
			}
		}

		public string q_reward_exhibition
		{
			get{
				return _q_reward_exhibition;
			}
			set{
				_q_reward_exhibition = value;
			}
		}

		public string q_product_ID
		{
			get{
				return _q_product_ID;
			}
			set{
				_q_product_ID = value;
			}
		}

		public int q_diamonds
		{
			get{
				return _q_diamonds;
			}
			set{
				_q_diamonds = value;
			}
		}

		public int q_activity_display
		{
			get{
				return _q_activity_display;
			}
			set{
				_q_activity_display = value;
			}
		}


		protected override bool writing(){
			// The layout is int, string, int, three strings, two ints. Because the three middle
			// strings are adjacent, swapping two of them on only one side would exchange their
			// values without failing.
			writeInt(q_sell);
			writeString(q_pay);
			writeInt(q_first_charge);
			writeString(q_name);
			writeString(q_reward_exhibition);
			writeString(q_product_ID);
			writeInt(q_diamonds);
			writeInt(q_activity_display);
			return true;
		}

		protected override bool reading(){
			// Each read here mirrors the write at the same position in writing.
			q_sell = readInt();
			q_pay = readString();
			q_first_charge = readInt();
			q_name = readString();
			q_reward_exhibition = readString();
			q_product_ID = readString();
			q_diamonds = readInt();
			q_activity_display = readInt();
			return true;
		}
	}
}
