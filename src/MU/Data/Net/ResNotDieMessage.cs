/*
 * Message with a long targetId and an int hp, written and read in that order under the id 770005;
 * getQueue and getServer both return null.
 */
using MU.Data.Net;
namespace MU.Data.Net
{
	public class ResNotDieMessage:Message
	{
		private long _targetId;
		private int _hp;
		public ResNotDieMessage()
		{
		}
		
		public long targetId
		{
			get
			{
				return this._targetId;
			}
			set
			{
				this._targetId = value;
			}
		}
		
		public int hp
		{
			get
			{
				return this._hp;
			}
			set
			{
				this._hp = value;
			}
		}
		
		protected override bool writing()
		{
			base.writeLong(this.targetId);
			// hp follows the id; reading expects the long first.
			base.writeInt(this.hp);
			return true;
		}
		
		public override int getId()
		{
			return 770005;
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
			this.targetId = base.readLong();
			this.hp = base.readInt();
			return true;
		}
	}
}
