/* ReqSyncPlayerPetInfoMessage.cs
 * 103331
 */

namespace MU.Data.Net
{
	/// <summary>
	/// Carries a player id, a pet id and the petHeti and petLevel ints; writing() sends long, long,
	/// int, int, and reading() takes them in the same order.
	/// </summary>
	public class ReqSyncPlayerPetInfoMessage : Message
	{
		//玩家id
		private long _playerId;
		//宠物id
		private long _petId;
		//宠物星级
		private int _petHeti;
		//宠物星级的次数
		private int _petLevel;
		
		//玩家id
		public long playerId
		{
			set
			{
				this._playerId = value;
			}
			get
			{
				return _playerId;
			}
		}
		
		//宠物id
		public long petId
		{
			set
			{
				this._petId = value;
			}
			get
			{
				return _petId;
			}
		}
		
		//宠物星级
		public int petHeti
		{
			set
			{
				this._petHeti = value;
			}
			get
			{
				return _petHeti;
			}
		}
		
		//宠物星级的次数
		public int petLevel
		{
			set
			{
				this._petLevel = value;
			}
			get
			{
				return _petLevel;
			}
		}
		
		protected override bool writing()
		{
			writeLong(this._playerId);
			// Both ids are longs, so swapping _playerId and _petId on one side would still parse
			// but mix up the values.
			writeLong(this._petId);
			writeInt(this._petHeti);
			writeInt(this._petLevel);
			return true;
		}
		
		public override int getId()
		{
			return 103331;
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
			this._playerId = readLong();
			this._petId = readLong();
			// petHeti is read before petLevel, matching writing().
			this._petHeti = readInt();
			this._petLevel = readInt();
			return true;
		}
	}
}
