/*
 * Delivers the player's sign data as a single SignInfo bean. The bean's own layout defines the
 * body, sent with writeBean and read with readBean.
 */
namespace MU.Data.Net
{
	public class ResSignInfoMessage : Message
	{
		private SignInfo _signInfo;
		
		public ResSignInfoMessage()
		{
		}
		
		public SignInfo signInfo{
			get{
				return _signInfo;
			}
			set{ 
				_signInfo = value;
			}
		}


		protected override bool writing()
		{
			this.writeBean(this.signInfo);
			
			return true;
		}
		public override int getId()
		{
			return 735008;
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
			this.signInfo=this.readBean<SignInfo>();

			return true;
		}
	}
}
