/*
 * Message 700252 carrying one long, npcId, written with writeLong and read with readLong.
 */
namespace MU.Data.Net
{
	public class ReqTalkGuildFortNpcMessage : Message
	{
		private long _npcId;
		
		
		public ReqTalkGuildFortNpcMessage()
		{
		}

		public long npcId
		{
			set
			{
				_npcId = value;
			}
			get
			{
				return _npcId;
			}
		}

		protected override bool writing()
		{
			// npcId is a long, not an int, so both sides must use the long read and write.
			writeLong(npcId);
			return true;
		}

		
		public override int getId()
		{
			return 700252;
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
			npcId = readLong();
			
			return true;
		}
	}
}
