/*
 * Message with id 119200 carrying four strings, version, banFunctionConfig, banActiveEvent and
 * banUi, written and read in that order; getQueue and getServer return null.
 */
namespace MU.Data.Net
{
	public class ResBanFunctionMessage : Message
	{
		public ResBanFunctionMessage()
		{
		}
		
		private string _version;
		
		public string version
		{
			get
			{
				return this._version;
			}
			set
			{
				this._version = value;
			}
		}
		
		private string _banFunctionConfig;
		
		public string banFunctionConfig
		{
			get
			{
				return this._banFunctionConfig;
			}
			set
			{
				this._banFunctionConfig = value;
			}
		}
		
		private string _banActiveEvent;
		
		public string banActiveEvent
		{
			get
			{
				return this._banActiveEvent;
			}
			set
			{
				this._banActiveEvent = value;
			}
		}
		
		private string _banUi;
		
		public string banUi
		{
			get
			{
				return this._banUi;
			}
			set
			{
				this._banUi = value;
			}
		}
		
		protected override bool writing()
		{
			// All four fields are strings, so swapping two of them in one method alone still reads
			// without error but puts each text in the other property; the order here and in
			// reading must match.
			this.writeString(this.version);
			this.writeString(this.banFunctionConfig);
			this.writeString(this.banActiveEvent);
			this.writeString(this.banUi);
			return true;
		}
		
		public override int getId()
		{
			return 119200;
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
			// The texts are stored as received; this class does not parse them.
			this.version = this.readString();
			this.banFunctionConfig = this.readString();
			this.banActiveEvent = this.readString();
			this.banUi = this.readString();
			return true;
		}
	}
}
