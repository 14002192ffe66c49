/*
 * Message with two longs, belongId and entityId, and an int damage, serialized in that order;
 * getId returns 102107.
 */
using MU.Data.Net;
namespace MU.Data.Net
{
	public class ResReboundMessage:Message
	{
		private long _belongId;
		private long _entityId;
		private int _damage;
		public ResReboundMessage()
		{
		}
		
		public long belongId
		{
			get
			{
				return this._belongId;
			}
			set
			{
				this._belongId = value;
			}
		}
		
		public long entityId
		{
			get
			{
				return this._entityId;
			}
			set
			{
				this._entityId = value;
			}
		}
		
		public int damage
		{
			get
			{
				return this._damage;
			}
			set
			{
				this._damage = value;
			}
		}
		
		protected override bool writing()
		{
			base.writeLong(this.belongId);
			// belongId and entityId have the same type, so only their order in writing and reading
			// separates them; swapping the order on one side would decode without error but
			// reverse the ids.
			base.writeLong(this.entityId);
			base.writeInt(this.damage);
			return true;
		}
		
		public override int getId()
		{
			return 102107;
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
			this.belongId = base.readLong();
			this.entityId = base.readLong();
			this.damage = base.readInt();
			return true;
		}
	}
}
