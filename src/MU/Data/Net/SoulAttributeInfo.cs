/*
 * Bean describing one soul attribute: its int position, long id, int model id and a bool isNew
 * flag. It is written and read in that order and used as a list element or a single field by other
 * soul attribute messages.
 */
namespace MU.Data.Net
{
	public class SoulAttributeInfo : Bean
	{
		private int _position;
		private long _id;
		private int _modelId;
		private bool _isNew;
		
		public SoulAttributeInfo()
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
		
		public long id{
			get{
				return _id;
			}
			set{ 
				_id = value;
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
		
		public bool isNew{
			get{
				return _isNew;
			}
			set{ 
				_isNew = value;
			}
		}


		protected override bool writing()
		{
			this.writeInt(this.position);
			this.writeLong(this.id);
			this.writeInt(this.modelId);
			// The bool goes last; any new field added after it must be placed after it in reading
			// too.
			this.writeBool(this.isNew);
			
			return true;
		}

		protected override bool reading()
		{
			this.position=readInt();
			this.id=readLong();
			this.modelId=readInt();
			this.isNew=readBool();

			return true;
		}
	}
}
