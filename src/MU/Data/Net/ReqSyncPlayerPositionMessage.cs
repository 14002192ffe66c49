/* ReqSyncPlayerPositionMessage.cs
 * 103303
 */

namespace MU.Data.Net
{
	/// <summary>
	/// Sends only a player id and x, y coordinates, written as long, short, short and read back in
	/// the same order.
	/// </summary>
	public class ReqSyncPlayerPositionMessage : Message
	{
		//玩家id
		private long _playerId;
		//坐标
		private int _x;
		//坐标
		private int _y;
		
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
		
		//坐标
		public int x
		{
			set
			{
				this._x = value;
			}
			get
			{
				return _x;
			}
		}
		
		//坐标
		public int y
		{
			set
			{
				this._y = value;
			}
			get
			{
				return _y;
			}
		}
		
		protected override bool writing()
		{
			writeLong(this._playerId);
			// _x and _y are int fields but use writeShort, and reading() uses readShort, so
			// coordinates are limited to the short encoding.
			writeShort(this._x);
			writeShort(this._y);
			return true;
		}
		
		public override int getId()
		{
			return 103303;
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
			this._x = readShort();
			this._y = readShort();
			return true;
		}
	}
}
