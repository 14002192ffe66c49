/*
 * Message with id 778200 carrying one status int, written and read alone; the class gives no
 * meaning to its values, and getQueue and getServer return null.
 */
namespace MU.Data.Net
{
	public class ResRewardIOS319Message : Message
	{
		public ResRewardIOS319Message()
		{
		}
		
		private int _status;
		
		public int status
		{
			get
			{
				return this._status;
			}
			set
			{
				this._status = value;
			}
		}
		
		protected override bool writing()
		{
			this.writeInt(this.status);
			return true;
		}
		
		public override int getId()
		{
			return 778200;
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
			this.status = this.readInt();
			return true;
		}
	}
}
