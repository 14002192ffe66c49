/* ReqSyncPlayerPetMessage.cs
 * 103330
 */

namespace MU.Data.Net
{
	/// <summary>
	/// Pairs a player id with one pet string; writing() sends the long id then the string,
	/// reading() takes them back in that order, and the string's content is not parsed here.
	/// </summary>
	public class ReqSyncPlayerPetMessage : Message
	{
		//玩家id
		private long _playerId;
		//宠物
		private string _pet;
		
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
		
		//宠物
		public string pet
		{
			set
			{
				this._pet = value;
			}
			get
			{
				return _pet;
			}
		}
		
		protected override bool writing()
		{
			writeLong(this._playerId);
			writeString(this._pet);
			return true;
		}
		
		public override int getId()
		{
			return 103330;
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
			this._pet = readString();
			return true;
		}
	}
}
