/*
 * Sends one long, npcId, through the Message base. writing and reading each handle just that
 * value, and getId returns this class's fixed number.
 */
namespace MU.Data.Net
{
	// MU.Data.Net.ReqOblivionGatherMessage
	public class ReqOblivionGatherMessage : Message
	{
		private long _npcId;

		public long npcId
		{
			get
			{
				return this._npcId;
			}
			set
			{
				this._npcId = value;
			}
		}

		public ReqOblivionGatherMessage()
		{
		}

		protected override bool writing()
		{
			base.writeLong(this.npcId);
			return true;
		}

		public override int getId()
		{
			return 142002;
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
			this.npcId = base.readLong();
			return true;
		}
	}
}
