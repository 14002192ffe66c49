/*
 * Response with a long dungeon id, an int dungeon model id and an int endTime, serialized in that
 * order under id 700013.
 */
using MU.Data.Net;

namespace MU.Data.Net
{
    ///<summary>
    ///description: 角斗场副本到时广播
    ///</summary>
    public class ResFightImageDungeonMessage : Message {
		private long _dungeonId;
		private int _dungeonModelId;
		/// <summary>
		/// endTime is an int rather than a long, so whatever unit it uses has to fit in the 32-bit
		/// signed range.
		/// </summary>
		private int _endTime;
		 public ResFightImageDungeonMessage() 
		{
		}
		 

		public long dungeonId 
		{
			get { return _dungeonId;}
			set { _dungeonId = value; }
		}
	
		public int dungeonModelId 
		{
			get { return _dungeonModelId;}
			set { _dungeonModelId = value; }
		}
	
		public int endTime 
		{
			get { return _endTime;}
			set { _endTime = value; }
		}
	

		protected override bool writing()
		{
			writeLong(this.dungeonId);
			writeInt(this.dungeonModelId);
			writeInt(this.endTime);
			return true;
		}

		public override int getId() {
				return 700013;
			}

			public string getQueue() {
				return null;
			}

			public string getServer() {
				return null;
			}
			
		protected override bool reading() 
		{
			this.dungeonId = readLong();
			this.dungeonModelId = readInt();
			this.endTime = readInt();
			return true;
		}

		
	}
}
