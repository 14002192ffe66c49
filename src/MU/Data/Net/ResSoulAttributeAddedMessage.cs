/*
 * Reports one newly added soul attribute as a SoulAttributeInfo bean. That bean's fields form the
 * whole body, written and read as one unit.
 */
namespace MU.Data.Net
{
	public class ResSoulAttributeAddedMessage : Message
	{
		private SoulAttributeInfo _info;
		
		public ResSoulAttributeAddedMessage()
		{
		}
		
		public SoulAttributeInfo info{
			get{
				return _info;
			}
			set{ 
				_info = value;
			}
		}


		protected override bool writing()
		{
			this.writeBean(this.info);
			
			return true;
		}
		public override int getId()
		{
			return 731442;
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
			this.info=this.readBean<SoulAttributeInfo>();

			return true;
		}
	}
}
