/*
 * Message 700037 whose body is one int, count, sent via writeInt and restored via readInt.
 */
namespace MU.Data.Net
{
	public class ResDungeonIconMessage : Message
	{
		private int _count;
		
		
		public ResDungeonIconMessage()
		{
		}

		public int count
		{
			set
			{
				_count = value;
			}
			get
			{
				return _count;
			}
		}

		protected override bool writing()
		{
			// Only field on the wire, sent as set with no range check.
			writeInt(count);
			return true;
		}

		
		public override int getId()
		{
			return 700037;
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
			count = readInt();
			
			return true;
		}
	}
}
