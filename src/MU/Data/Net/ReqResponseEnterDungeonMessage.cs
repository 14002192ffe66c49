/*
 * Message 720212 pairing an int dungeonId with a byte response, written and read in that order.
 */
namespace MU.Data.Net
{
	public class ReqResponseEnterDungeonMessage : Message
	{
		private int _dungeonId;
		private byte _response;
		
		
		public ReqResponseEnterDungeonMessage()
		{
		}

		public int dungeonId
		{
			set
			{
				_dungeonId = value;
			}
			get
			{
				return _dungeonId;
			}
		}

		public byte response
		{
			set
			{
				_response = value;
			}
			get
			{
				return _response;
			}
		}

		protected override bool writing()
		{
			writeInt(dungeonId);
			// response is a byte, so only values 0 to 255 fit; reading() takes the int first, then
			// this byte.
			writeByte(response);
			return true;
		}

		
		public override int getId()
		{
			return 720212;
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
			dungeonId = readInt();
			response = readByte();
			
			return true;
		}
	}
}
