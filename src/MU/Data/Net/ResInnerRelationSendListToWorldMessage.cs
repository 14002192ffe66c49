/*
 * Message with a byte list type and a list of long ids. writing emits the byte, a short count and
 * then each id as a long; reading takes the byte and the count, then appends that many longs to
 * relationList.
 */
using System.Collections.Generic;
using MU.Data.Net;
namespace MU.Data.Net
{
	public class ResInnerRelationSendListToWorldMessage:Message
	{
		private byte _btListType;
		private List<long> _relationList = new List<long>();
		public ResInnerRelationSendListToWorldMessage()
		{
		}
		
		public byte btListType
		{
			get
			{
				return this._btListType;
			}
			set
			{
				this._btListType = value;
			}
		}
		
		public List<long> relationList
		{
			get
			{
				return this._relationList;
			}
			set
			{
				this._relationList = value;
			}
		}
		
		protected override bool writing()
		{
			base.writeByte(this.btListType);
			base.writeShort(this.relationList.Count);
			for (int i = 0; i < this.relationList.Count; i++)
			{
				base.writeLong(this.relationList[i]);
			}
			return true;
		}
		
		public override int getId()
		{
			return 119320;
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
			this.btListType = base.readByte();
			// Example: count 3 means three readLong calls follow, each adding one id in the order
			// sent.
			int relationCount = base.readShort();
			for (int i = 0; i < relationCount; i++)
			{
				this.relationList.Add(base.readLong());
			}
			return true;
		}
	}
}
