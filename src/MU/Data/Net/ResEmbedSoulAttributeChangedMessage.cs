/*
 * Reports a change in one embedded soul attribute slot: an int position, a long attribute id and
 * an int model id. These three fields must be written and read in exactly that order.
 */
namespace MU.Data.Net
{
	public class ResEmbedSoulAttributeChangedMessage : Message
	{
		private int _position;
		private long _soulAttributeId;
		private int _modelId;
		
		public ResEmbedSoulAttributeChangedMessage()
		{
		}
		
		public int position{
			get{
				return _position;
			}
			set{ 
				_position = value;
			}
		}
		
		public long soulAttributeId{
			get{
				return _soulAttributeId;
			}
			set{ 
				_soulAttributeId = value;
			}
		}
		
		public int modelId{
			get{
				return _modelId;
			}
			set{ 
				_modelId = value;
			}
		}


		protected override bool writing()
		{
			// Position, id and model id are sent in this sequence. reading takes them in the same
			// sequence, so reordering one side alone would shift every value after the change.
			this.writeInt(this.position);
			this.writeLong(this.soulAttributeId);
			this.writeInt(this.modelId);
			
			return true;
		}
		public override int getId()
		{
			return 731441;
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
			this.position=readInt();
			this.soulAttributeId=readLong();
			this.modelId=readInt();

			return true;
		}
	}
}
