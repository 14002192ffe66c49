/*
 * Asks for one soul attribute to be ejected, named by its long id. The payload is that single
 * long, read back in the order it is written.
 */
namespace MU.Data.Net
{
	public class ReqEjectSoulAttributeMessage : Message
	{
		private long _soulAttributeId;
		
		public ReqEjectSoulAttributeMessage()
		{
		}
		
		public long soulAttributeId{
			get{
				return _soulAttributeId;
			}
			set{ 
				_soulAttributeId = value;
			}
		}


		protected override bool writing()
		{
			this.writeLong(this.soulAttributeId);
			
			return true;
		}
		public override int getId()
		{
			return 731202;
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
			this.soulAttributeId=readLong();

			return true;
		}
	}
}
