/*
 * A request listing the ids of items to decompose. writing sends the count as a short, followed by
 * each id as a long. reading reads the short count and appends that many longs.
 */
using System.Collections.Generic;

namespace MU.Data.Net
{
	/// <summary>
	/// 精魄分解
	/// </summary>
	public class ReqEssenceDecomposeMessage:Message {
		
		/** 物品编码 */
		private List<long> _itemIds;
		
		public List<long> itemIds {
			get {
				return _itemIds;
			}
			set { 
				this._itemIds = value;				
			}
		}



		public ReqEssenceDecomposeMessage() {
			// Starting with an empty list keeps writing from failing when it reads Count. An empty
			// list sends only a zero count.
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
			return 600216;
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
