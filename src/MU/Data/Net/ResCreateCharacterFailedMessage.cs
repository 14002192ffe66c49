/*
 * Message with id 100309 carrying createServerId as an int, userId as a string and reason as a
 * byte; writing and reading keep that order, and getQueue and getServer return null.
 */
namespace MU.Data.Net
{
	public class ResCreateCharacterFailedMessage : Message
	{
		public ResCreateCharacterFailedMessage()
		{
		}
		
		private int _createServerId;
		
		public int createServerId
		{
			get
			{
				return this._createServerId;
			}
			set
			{
				this._createServerId = value;
			}
		}
		
		private string _userId;
		
		public string userId
		{
			get
			{
				return this._userId;
			}
			set
			{
				this._userId = value;
			}
		}
		
		private byte _reason;
		
		public byte reason
		{
			get
			{
				return this._reason;
			}
			set
			{
				this._reason = value;
			}
		}
		
		protected override bool writing()
		{
			this.writeInt(this.createServerId);
			this.writeString(this.userId);
			// reason is a single byte, so it holds values from 0 to 255; the class gives them no
			// meaning.
			this.writeByte(this.reason);
			return true;
		}
		
		public override int getId()
		{
			return 100309;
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
			this.createServerId = this.readInt();
			this.userId = this.readString();
			this.reason = this.readByte();
			return true;
		}
	}
}
