/*
 * Message with id 200204 carrying one int, adult, written and read alone; the class attaches no
 * meaning to its values, and getQueue and getServer return null.
 */
namespace MU.Data.Net
{
	public class ResAdultStatusMessage : Message
	{
		public ResAdultStatusMessage()
		{
		}
		
		private int _adult;
		
		public int adult
		{
			get
			{
				return this._adult;
			}
			set
			{
				this._adult = value;
			}
		}
		
		protected override bool writing()
		{
			this.writeInt(this.adult);
			return true;
		}
		
		public override int getId()
		{
			return 200204;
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
			this.adult = this.readInt();
			return true;
		}
	}
}
