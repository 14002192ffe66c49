/*
 * Message with id 100104 carrying a single reason string, written and read alone; the text is kept
 * as received, and getQueue and getServer return null.
 */
namespace MU.Data.Net
{
	public class ResKickoutMessage : Message
	{
		public ResKickoutMessage()
		{
		}
		
		private string _reason;
		
		public string reason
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
			this.writeString(this.reason);
			return true;
		}
		
		public override int getId()
		{
			return 100104;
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
			this.reason = this.readString();
			return true;
		}
	}
}
