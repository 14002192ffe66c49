/* ReqSyncPlayerPataMessage.cs
 * 542303
 */

namespace MU.Data.Net
{
	/// <summary>
	/// Sends a player id with a pata map id and a long pataTime value; writing() and reading()
	/// handle them in the order long, int, long.
	/// </summary>
	public class ReqSyncPlayerPataMessage : Message
	{
		//玩家id
		private long _playerId;
		//已经闯塔关卡
		private int _pataMapId;
		//闯塔次数
		private long _pataTime;
		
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
		
		//已经闯塔关卡
		public int pataMapId
		{
			set
			{
				this._pataMapId = value;
			}
			get
			{
				return _pataMapId;
			}
		}
		
		//闯塔次数
		public long pataTime
		{
			set
			{
				this._pataTime = value;
			}
			get
			{
				return _pataTime;
			}
		}
		
		protected override bool writing()
		{
			writeLong(this._playerId);
			// The int map id sits between the two longs, and its position must match in reading().
			writeInt(this._pataMapId);
			writeLong(this._pataTime);
			return true;
		}
		
		public override int getId()
		{
			return 542303;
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
		/// Returns true once all three values are read; no checks are made.
		/// </summary>
		protected override bool reading()
		{
			this._playerId = readLong();
			this._pataMapId = readInt();
			this._pataTime = readLong();
			return true;
		}
	}
}
