/* ReqSyncPlayerMagicBookMessage.cs
 * 512318
 */

namespace MU.Data.Net
{
	/// <summary>
	/// Carries a player id plus star, lv and exp values: writing() sends the long id then three
	/// ints, and reading() reads them back in that order.
	/// </summary>
	public class ReqSyncPlayerMagicBookMessage : Message
	{
		//玩家id
		private long _playerId;
		//当前星数
		private int _star;
		//当前星数等级
		private int _lv;
		//当前经验
		private int _exp;
		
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
		
		//当前星数
		public int star
		{
			set
			{
				this._star = value;
			}
			get
			{
				return _star;
			}
		}
		
		//当前星数等级
		public int lv
		{
			set
			{
				this._lv = value;
			}
			get
			{
				return _lv;
			}
		}
		
		//当前经验
		public int exp
		{
			set
			{
				this._exp = value;
			}
			get
			{
				return _exp;
			}
		}
		
		protected override bool writing()
		{
			writeLong(this._playerId);
			// star, lv and exp share the int type, so only their order tells them apart on the
			// wire; keep the same order in reading().
			writeInt(this._star);
			writeInt(this._lv);
			writeInt(this._exp);
			return true;
		}
		
		public override int getId()
		{
			return 512318;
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
		/// Returns true after the four reads, with no checks.
		/// </summary>
		protected override bool reading()
		{
			this._playerId = readLong();
			this._star = readInt();
			this._lv = readInt();
			this._exp = readInt();
			return true;
		}
	}
}
