/*
 * Serializes one welfare hall entry, used as the list element of ResWelfareHallInfoMessage and as
 * the single bean of ResWelfareHallRewardMessage. writing emits five ints (type, activate, state,
 * isNew and getRewardType), then the getExp long, and reading takes them back in the same order.
 * Both messages embed this bean, so changing its layout changes theirs too.
 */
namespace MU.Data.Net
{
	public class WelfareHallBean : Bean
	{
		public WelfareHallBean()
		{
		}
		
		private int _type;
		
		public int type
		{
			get
			{
				return this._type;
			}
			set
			{
				this._type = value;
			}
		}
		
		private int _activate;
		
		public int activate
		{
			get
			{
				return this._activate;
			}
			set
			{
				this._activate = value;
			}
		}
		
		private int _state;
		
		public int state
		{
			get
			{
				return this._state;
			}
			set
			{
				this._state = value;
			}
		}
		
		private int _isNew;
		
		public int isNew
		{
			get
			{
				return this._isNew;
			}
			set
			{
				this._isNew = value;
			}
		}
		
		private int _getRewardType;
		
		public int getRewardType
		{
			get
			{
				return this._getRewardType;
			}
			set
			{
				this._getRewardType = value;
			}
		}
		
		private long _getExp;
		
		public long getExp
		{
			get
			{
				return this._getExp;
			}
			set
			{
				this._getExp = value;
			}
		}
		
		protected override bool writing()
		{
			this.writeInt(this.type);
			this.writeInt(this.activate);
			this.writeInt(this.state);
			this.writeInt(this.isNew);
			this.writeInt(this.getRewardType);
			// getExp is the only long and closes the bean; an embedding message reads its own next
			// field right after it.
			this.writeLong(this.getExp);
			return true;
		}
		
		protected override bool reading()
		{
			this.type = this.readInt();
			this.activate = this.readInt();
			this.state = this.readInt();
			this.isNew = this.readInt();
			this.getRewardType = this.readInt();
			this.getExp = this.readLong();
			return true;
		}
	}
}
