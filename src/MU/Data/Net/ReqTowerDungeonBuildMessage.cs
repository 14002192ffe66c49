/*
 * Message 700256 whose whole body is one long npcId, serialized by writeLong and parsed by
 * readLong.
 */
namespace MU.Data.Net
{
	public class ReqTowerDungeonBuildMessage : Message
	{
		private long _npcId;
		
		
		public ReqTowerDungeonBuildMessage()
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
			// Only field; reading() must consume a single long in its place.
			writeLong(npcId);
			return true;
		}

		
		public override int getId()
		{
			return 700256;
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
