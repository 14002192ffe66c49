/*
 * Wraps one BHomeBean. writing hands it to writeBean, and reading replaces bean with the object
 * that readBean decodes.
 */
namespace MU.Data.Net
{
	public class ResBossHomeInfoMessage : Message
	{
		/// <summary>
		/// Has no initializer, so it is null until it is set or reading assigns it.
		/// </summary>
		private BHomeBean _bean;
		public ResBossHomeInfoMessage()
		{
		}
		public BHomeBean bean
		{
			set
			{
				this._bean = value;
			}
			get
			{
				return this._bean;
			}
		}
		protected override bool writing()
		{
			base.writeBean(this.bean);
			return true;
		}
		public override int getId()
		{
			return 700086;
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
			this.bean = base.readBean<BHomeBean>();
			return true;
		}
	}
}
