/*
 * Message with id 1 whose payload is a single version string, written and read alone; getQueue and
 * getServer return null.
 */
namespace MU.Data.Net
{
	public class ReqUploadClientVersionMessage : Message
	{
		public ReqUploadClientVersionMessage()
		{
		}
		
		private string _version;
		
		public string version
		{
			get
			{
				return this._version;
			}
			set
			{
				this._version = value;
			}
		}
		
		protected override bool writing()
		{
			this.writeString(this.version);
			return true;
		}
		
		public override int getId()
		{
			// This is the smallest id among these message classes.
			return 1;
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
			this.version = this.readString();
			return true;
		}
	}
}
