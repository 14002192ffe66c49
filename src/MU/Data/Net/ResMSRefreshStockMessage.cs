/*
 * Carries two int lists, idList and stockList, each sent as a count followed by its entries, ids
 * first. Nothing here checks that the two lists have the same length or pairs them up.
 */
using System;
using System.Collections.Generic;

namespace MU.Data.Net
{
	// MU.Data.Net.ResMSRefreshStockMessage
	public class ResMSRefreshStockMessage : Message
	{
		private List<int> _idList = new List<int>();

		private List<int> _stockList = new List<int>();

		public List<int> idList
		{
			get
			{
				return this._idList;
			}
			set
			{
				this._idList = value;
			}
		}

		public List<int> stockList
		{
			get
			{
				return this._stockList;
			}
			set
			{
				this._stockList = value;
			}
		}

		public ResMSRefreshStockMessage()
		{
		}

		protected override bool writing()
		{
			base.writeShort(this.idList.Count);
			for (int i = 0; i < this.idList.Count; i++)
			{
				base.writeInt(this.idList[i]);
			}
			base.writeShort(this.stockList.Count);
			for (int j = 0; j < this.stockList.Count; j++)
			{
				base.writeInt(this.stockList[j]);
			}
			return true;
		}

		public override int getId()
		{
			return 741102;
		}

		public string getQueue()
		{
			return null;
		}

		public string getServer()
		{
			return null;
		}

		protected override bool reading()
		{
			int idCount = base.readShort();
			for (int i = 0; i < idCount; i++)
			{
				this.idList.Add(base.readInt());
			}
			// The second count is read only after every id has been consumed. For example, idList
			// [5, 7] and stockList [3] give the stream 2, 5, 7, 1, 3, and reading consumes it in
			// that order.
			int stockCount = base.readShort();
			for (int j = 0; j < stockCount; j++)
			{
				this.stockList.Add(base.readInt());
			}
			return true;
		}
	}
}
