/*
 * Message carrying a long personId followed by four ints: angle, skillModelId, x and y. writing
 * and reading walk the fields in this same order, and getId returns 502101.
 */
using MU.Data.Net;
namespace MU.Data.Net
{
	public class ResFightPostionBroadcastMessage:Message
	{
		private long _personId;
		private int _angle;
		private int _skillModelId;
		/// <summary>
		/// x and y are stored as ints, so a fractional position cannot be represented here.
		/// </summary>
		private int _x;
		private int _y;
		public ResFightPostionBroadcastMessage()
		{
		}
		
		public long personId
		{
			get
			{
				return this._personId;
			}
			set
			{
				this._personId = value;
			}
		}
		
		public int angle
		{
			get
			{
				return this._angle;
			}
			set
			{
				this._angle = value;
			}
		}
		
		public int skillModelId
		{
			get
			{
				return this._skillModelId;
			}
			set
			{
				this._skillModelId = value;
			}
		}
		
		public int x
		{
			get
			{
				return this._x;
			}
			set
			{
				this._x = value;
			}
		}
		
		public int y
		{
			get
			{
				return this._y;
			}
			set
			{
				this._y = value;
			}
		}
		
		protected override bool writing()
		{
			base.writeLong(this.personId);
			base.writeInt(this.angle);
			base.writeInt(this.skillModelId);
			// x and y follow angle and skillModelId; because all four are ints, swapping two of
			// the write calls would still decode without error but put values in the wrong fields.
			base.writeInt(this.x);
			base.writeInt(this.y);
			return true;
		}
		
		public override int getId()
		{
			return 502101;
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
			this.personId = base.readLong();
			this.angle = base.readInt();
			this.skillModelId = base.readInt();
			this.x = base.readInt();
			this.y = base.readInt();
			return true;
		}
	}
}
