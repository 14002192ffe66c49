/*
 * Carries two independently counted lists, goodsIds and result. Each is sent as a short count
 * followed by its items: longs for goodsIds and bytes for result. reading rebuilds both lists in
 * the same order, appending to the lists created at construction.
 */
using System.Collections.Generic;
namespace MU.Data.Net
{
	public class ResRoundGoodsTakeUpResultMessage : Message
	{
		private List<long> _goodsIds = new List<long>();
		private List<byte> _result = new List<byte>();
		public ResRoundGoodsTakeUpResultMessage()
		{
		}
		public List<long> goodsIds
		{
			set
			{
				this._goodsIds = value;
			}
			get
			{
				return this._goodsIds;
			}
		}
		public List<byte> result
		{
			set
			{
				this._result = value;
			}
			get
			{
				return this._result;
			}
		}
		protected override bool writing()
		{
			base.writeShort(this.goodsIds.Count);
			for (int i = 0; i < this.goodsIds.Count; i++)
			{
				base.writeLong(this.goodsIds[i]);
			}
			// Each list has its own count, so nothing here forces goodsIds and result to be the
			// same length; the reader takes whatever two counts were written. Example: two ids and
			// one result produce count 2, two longs, count 1, one byte.
			base.writeShort(this.result.Count);
			for (int j = 0; j < this.result.Count; j++)
			{
				base.writeByte(this.result[j]);
			}
			return true;
		}
		public override int getId()
		{
			return 500001;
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
			for (int goodsIdCount = base.readShort(), i = 0; i < goodsIdCount; i++)
			{
				this.goodsIds.Add(base.readLong());
			}
			for (int resultCount = base.readShort(), j = 0; j < resultCount; j++)
			{
				this.result.Add(base.readByte());
			}
			return true;
		}
	}
}
