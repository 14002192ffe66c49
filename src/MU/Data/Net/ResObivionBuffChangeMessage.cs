/*
 * Carries a single OblivionBuffDto through the Message base with the bean writer and reader.
 * Unlike the list form in ResObivionBuffInfosMessage, no count is sent.
 */
namespace MU.Data.Net
{
	// MU.Data.Net.ResObivionBuffChangeMessage
	public class ResObivionBuffChangeMessage : Message
	{
		private OblivionBuffDto _buffInfo;

		public OblivionBuffDto buffInfo
		{
			get
			{
				return this._buffInfo;
			}
			set
			{
				this._buffInfo = value;
			}
		}

		public ResObivionBuffChangeMessage()
		{
		}

		protected override bool writing()
		{
			base.writeBean(this.buffInfo);
			return true;
		}

		public override int getId()
		{
			return 142205;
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
			// buffInfo is replaced by whatever readBean returns.
			this.buffInfo = base.readBean<OblivionBuffDto>();
			return true;
		}
	}
}
