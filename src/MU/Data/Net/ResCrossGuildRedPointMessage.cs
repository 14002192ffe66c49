/*
 * Message 117207 made of a byte type and a bool open, serialized and parsed in that order.
 */
namespace MU.Data.Net
{
	public class ResCrossGuildRedPointMessage : Message
	{
		private byte _type;
		private bool _open;
		
		
		public ResCrossGuildRedPointMessage()
		{
		}

		public byte type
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

		public bool open
		{
			set
			{
				_open = value;
			}
			get
			{
				return _open;
			}
		}

		protected override bool writing()
		{
			// type is one byte and precedes the bool; reading() must mirror both width and order.
			writeByte(type);
			writeBool(open);
			return true;
		}

		
		public override int getId()
		{
			return 117207;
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
			type = readByte();
			open = readBool();
			
			return true;
		}
	}
}
