/*
 * A request listing item ids as longs. writing puts the count first as a short, then each id.
 * reading takes a short count and appends that many longs to itemIds.
 */
using System.Collections.Generic;

namespace MU.Data.Net
{
	/// <summary>
	/// 请求为书吃经验
	/// </summary>
	public class ReqUpExpMessage:Message {
		
		/** 物品编码集合 */
		private List<long> _itemIds;
		
		public List<long> itemIds {
			get {
				return _itemIds;
			}
			set { 
				this._itemIds = value;				
			}
		}



		public ReqUpExpMessage() {
			// An empty list, rather than null, lets writing read Count on a fresh instance. With
			// no ids, only a zero count goes out.
			itemIds = new List<long>();
		}





		protected override bool writing() {
			writeShort(itemIds.Count);
			for (int i = 0; i < itemIds.Count; i++) {
				writeLong(itemIds[i]);
			}
			return true;

		}

		public override int getId() {
			return 600210;
		}

		public string getQueue() {
			return null;
		}

		public string getServer() {
			return null;
		}
		protected override bool reading() {
			short sizeitemIds = readShort();
			for (int i = 0; i < sizeitemIds; i++) {
				itemIds.Add(readLong());
			}
			return true;
		}

	}
}
