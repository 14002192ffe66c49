/*
 * Asks for a soul attribute, named by its long id, to be embedded at an int position. The id is
 * sent first and the position second, and reading follows the same order.
 */
namespace MU.Data.Net
{
	public class ReqEmbedSoulAttributeMessage : Message
	{
		private long _soulAttributeId;
		private int _position;
		
		public ReqEmbedSoulAttributeMessage()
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
		
		public int position{
			get{
				return _position;
			}
			set{ 
				_position = value;
			}
		}


		protected override bool writing()
		{
			// Swapping these two writes without also swapping the reads would make the reading
			// side misread both values.
			this.writeLong(this.soulAttributeId);
			this.writeInt(this.position);
			
			return true;
		}
		public override int getId()
		{
			return 731201;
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
			this.position=readInt();

			return true;
		}
	}
}
