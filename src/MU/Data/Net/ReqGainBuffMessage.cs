/*
 * Message 700244 whose body is one int, index, written with writeInt and restored with readInt.
 */
namespace MU.Data.Net
{
	public class ReqGainBuffMessage : Message
	{
		private int _index;
		
		
		public ReqGainBuffMessage()
		{
		}

		public int index
		{
			set
			{
				_index = value;
			}
			get
			{
				return _index;
			}
		}

		protected override bool writing()
		{
			// Only field; a receiver reading this message consumes exactly one int.
			writeInt(index);
			return true;
		}

		
		public override int getId()
		{
			return 700244;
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
			index = readInt();
			
			return true;
		}
	}
}
