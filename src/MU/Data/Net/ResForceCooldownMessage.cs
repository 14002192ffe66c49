/*
 * Message with one cooldownSeconds value; although the property is an int, writing and reading
 * move it through writeShort and readShort.
 */
using MU.Data.Net;
namespace MU.Data.Net
{
	public class ResForceCooldownMessage:Message
	{
		private int _cooldownSeconds;
		public ResForceCooldownMessage()
		{
		}
		
		public int cooldownSeconds
		{
			get
			{
				return this._cooldownSeconds;
			}
			set
			{
				this._cooldownSeconds = value;
			}
		}
		
		protected override bool writing()
		{
			// Sender and receiver must agree on this short-sized field rather than on the int type
			// of the property.
			base.writeShort(this.cooldownSeconds);
			return true;
		}
		
		public override int getId()
		{
			return 102203;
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
			this.cooldownSeconds = base.readShort();
			return true;
		}
	}
}
