/* ReqSyncPlayerJobToWorldMessage.cs
 * 520300
 */

namespace MU.Data.Net
{
	/// <summary>
	/// Carries one player's id and job: writing() sends the long id then the job byte, and
	/// reading() takes them back in that order, which both methods must keep.
	/// </summary>
	public class ReqSyncPlayerJobToWorldMessage : Message
	{
		//玩家ID
		private long _playerID;
		//职业
		private byte _job;
		
		//玩家ID
		public long playerID
		{
			set
			{
				this._playerID = value;
			}
			get
			{
				return _playerID;
			}
		}
		
		//职业
		public byte job
		{
			set
			{
				this._job = value;
			}
			get
			{
				return _job;
			}
		}
		
		/// <summary>
		/// Returns true after the two writes, with no checks of its own.
		/// </summary>
		protected override bool writing()
		{
			writeLong(this._playerID);
			writeByte(this._job);
			return true;
		}
		
		public override int getId()
		{
			return 520300;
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
			this._playerID = readLong();
			this._job = readByte();
			return true;
		}
	}
}
