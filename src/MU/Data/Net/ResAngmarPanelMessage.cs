/*
 * Message 700061 whose body is a single AngmarPanelBean, written with writeBean and restored with
 * readBean.
 */
namespace MU.Data.Net
{
	public class ResAngmarPanelMessage : Message
	{
		private AngmarPanelBean _bean;
		
		
		public ResAngmarPanelMessage()
		{
		}

		public AngmarPanelBean bean
		{
			set
			{
				_bean = value;
			}
			get
			{
				return _bean;
			}
		}

		protected override bool writing()
		{
			// The bean's own serialization forms the whole body here.
			writeBean(bean);
			return true;
		}

		
		public override int getId()
		{
			return 700061;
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
			bean = readBean<AngmarPanelBean>();
			
			return true;
		}
	}
}
