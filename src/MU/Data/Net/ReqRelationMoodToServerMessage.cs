/*
 * Request message with a byte list type, a long player id and a string mood, serialized in that
 * order. It extends the add and delete layout with a trailing szMood string, and getId returns
 * 119205.
 */
using MU.Data.Net;
namespace MU.Data.Net
{
	public class ReqRelationMoodToServerMessage:Message
	{
		private byte _btListType;
		private long _operateplayerId;
		private string _szMood;
		public ReqRelationMoodToServerMessage()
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
		
		public long operateplayerId
		{
			get
			{
				return this._operateplayerId;
			}
			set
			{
				this._operateplayerId = value;
			}
		}
		
		public string szMood
		{
			get
			{
				return this._szMood;
			}
			set
			{
				this._szMood = value;
			}
		}
		
		protected override bool writing()
		{
			base.writeByte(this.btListType);
			base.writeLong(this.operateplayerId);
			// The string comes last, after the byte and the long, so the reader reaches it only
			// after consuming both.
			base.writeString(this.szMood);
			return true;
		}
		
		public override int getId()
		{
			return 119205;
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
			this.operateplayerId = base.readLong();
			this.szMood = base.readString();
			return true;
		}
	}
}
