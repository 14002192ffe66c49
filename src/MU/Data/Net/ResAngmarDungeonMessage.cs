/*
 * Message 700059 wrapping one AngmarBean; writing() hands it to writeBean and reading() rebuilds
 * it with readBean<AngmarBean>.
 */
namespace MU.Data.Net
{
	public class ResAngmarDungeonMessage : Message
	{
		private AngmarBean _angmarBean;
		
		
		public ResAngmarDungeonMessage()
		{
		}

		public AngmarBean angmarBean
		{
			set
			{
				_angmarBean = value;
			}
			get
			{
				return _angmarBean;
			}
		}

		protected override bool writing()
		{
			// The bean's own layout defines the entire body of this message.
			writeBean(angmarBean);
			return true;
		}

		
		public override int getId()
		{
			return 700059;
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
			angmarBean = readBean<AngmarBean>();
			
			return true;
		}
	}
}
