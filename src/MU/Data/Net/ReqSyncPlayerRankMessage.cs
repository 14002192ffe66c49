/* ReqSyncPlayerRankMessage.cs
 * 103332
 */

namespace MU.Data.Net
{
	/// <summary>
	/// Carries a player id, rank level and rank points: writing() sends long, byte, int, and
	/// reading() assigns them in that order.
	/// </summary>
	public class ReqSyncPlayerRankMessage : Message
	{
		//玩家id
		private long _playerId;
		//军衔等级
		private byte _rankLevel;
		//军衔积分
		private int _rankPoint;
		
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
		
		//军衔等级
		public byte rankLevel
		{
			set
			{
				this._rankLevel = value;
			}
			get
			{
				return _rankLevel;
			}
		}
		
		//军衔积分
		public int rankPoint
		{
			set
			{
				this._rankPoint = value;
			}
			get
			{
				return _rankPoint;
			}
		}
		
		protected override bool writing()
		{
			writeLong(this._playerId);
			// _rankLevel takes one byte while _rankPoint takes an int, so the two cannot be
			// reordered without changing reading() too.
			writeByte(this._rankLevel);
			writeInt(this._rankPoint);
			return true;
		}
		
		public override int getId()
		{
			return 103332;
		}
		
		public string getQueue()
		{
			return null;
		}
		
		public string getServer()
		{
			return null;
		}
		
		/// <summary>
		/// Returns true after the three reads, with no checks.
		/// </summary>
		protected override bool reading()
		{
			this._playerId = readLong();
			this._rankLevel = readByte();
			this._rankPoint = readInt();
			return true;
		}
	}
}
