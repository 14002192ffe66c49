/*
 * Reports the soul total as one int. It is written with writeInt and restored with readInt.
 */
namespace MU.Data.Net
{
	public class ResSoulTotalMessage : Message
	{
		private int _soul;
		
		public ResSoulTotalMessage()
		{
		}
		
		public int soul{
			get{
				return _soul;
			}
			set{ 
				_soul = value;
			}
		}


		protected override bool writing()
		{
			this.writeInt(this.soul);
			
			return true;
		}
		public override int getId()
		{
			return 720406;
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
			this.soul=readInt();

			return true;
		}
	}
}
