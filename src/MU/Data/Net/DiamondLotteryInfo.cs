

/*
 * Describes one diamond lottery record: two longs, a name string, and then two ints. writing
 * serializes them and reading parses them in exactly that order.
 */
namespace MU.Data.Net
{
	/// <summary>
	/// 钻石抽奖记录
	///活动
	/// </summary>
	public class DiamondLotteryInfo : Bean
	{
		private long _id;
		private long _playerId;
		private string _name;
		private int _itemId;
		private int _itemCount;
		public DiamondLotteryInfo()
		{
		}

		public long id
		{
			get{
				return _id;
			}
			set{
				_id = value;
			}
		}

		public long playerId
		{
			get{
				return _playerId;
			}
			set{
				_playerId = value;
			}
		}

		public string name
		{
			get{
				return _name;
			}
			set{
				_name = value;
			}
		}

		public int itemId
		{
			get{
				return _itemId;
			}
			set{
				_itemId = value;
			}
		}

		public int itemCount
		{
			get{
				return _itemCount;
			}
			set{
				_itemCount = value;
			}
		}


		/// <summary>
		/// Both ids go out through writeLong. reading must use readLong for them, or the following
		/// name string would be read from the wrong position.
		/// </summary>
		protected override bool writing(){
			writeLong(id);
			writeLong(playerId);
			writeString(name);
			writeInt(itemId);
			writeInt(itemCount);
			return true;
		}

		protected override bool reading(){
			id = readLong();
			playerId = readLong();
			name = readString();
			itemId = readInt();
			itemCount = readInt();
			return true;
		}
	}
}
