/*
 * Message carrying one command string, serialized as a single string; getId returns the fixed
 * 200201, and getQueue and getServer both return null.
 */
using MU.Data.Net;
namespace MU.Data.Net
{
	public class GmCommandMessage:Message
	{
		private string _command;
		public GmCommandMessage()
		{
		}
		
		public string command
		{
			get
			{
				return this._command;
			}
			set
			{
				this._command = value;
			}
		}
		
		protected override bool writing()
		{
			base.writeString(this.command);
			return true;
		}
		
		public override int getId()
		{
			return 200201;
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
			this.command = base.readString();
			return true;
		}
	}
}
