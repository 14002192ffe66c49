/*
 * A request whose payload is one int index, written with writeInt and read with readInt.
 */
namespace MU.Data.Net
{
	public class ReqGetItemMessage : Message
	{
		private int _idx;
		public ReqGetItemMessage()
		{
		}
		public int idx
		{
			get
			{
				return _idx;
			}
			set
			{
				_idx = value;
			}
		}

		protected override bool writing()
		{
			writeInt(idx);
			return true;
		}

		public override int getId() { return 528204; } 

		public string getQueue() { return null; }

		public string getServer() { return null; }

		protected override bool reading()
		{
			idx = readInt();
			return true;
		}
	}
}
