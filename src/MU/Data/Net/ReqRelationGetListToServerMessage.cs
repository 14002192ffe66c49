/*
 * Request message whose whole payload is one byte list type; writing and reading each handle only
 * that byte, and getId returns 119201.
 */
using MU.Data.Net;
namespace MU.Data.Net
{
	public class ReqRelationGetListToServerMessage:Message
	{
		private byte _btListType;
		public ReqRelationGetListToServerMessage()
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
		
		protected override bool writing()
		{
			// This is the same leading byte field that the add, delete, mood and sort requests
			// send first.
			base.writeByte(this.btListType);
			return true;
		}
		
		public override int getId()
		{
			return 119201;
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
			return true;
		}
	}
}
