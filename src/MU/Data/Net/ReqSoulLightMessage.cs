/*
 * Asks to light one soul, chosen by its int soul id. The id is the whole body, sent with writeInt
 * and read with readInt.
 */
namespace MU.Data.Net
{
	public class ReqSoulLightMessage : Message
	{
		private int _soulId;
		
		public ReqSoulLightMessage()
		{
		}
		
		public int soulId{
			get{
				return _soulId;
			}
			set{ 
				_soulId = value;
			}
		}


		protected override bool writing()
		{
			this.writeInt(this.soulId);
			
			return true;
		}
		public override int getId()
		{
			return 720402;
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
			this.soulId=readInt();

			return true;
		}
	}
}
