/*
 * Message 700030 carrying one int named type, written by writeInt and read back by readInt.
 */
namespace MU.Data.Net
{
	public class ReqDungeonEncourageMessage : Message
	{
		private int _type;
		
		
		public ReqDungeonEncourageMessage()
		{
		}

		public int type
		{
			set
			{
				_type = value;
			}
			get
			{
				return _type;
			}
		}

		protected override bool writing()
		{
			// Sole field; reading() must pull exactly this one int.
			writeInt(type);
			return true;
		}

		
		public override int getId()
		{
			return 700030;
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
			type = readInt();
			
			return true;
		}
	}
}
