/*
 * Message with id 140201 carrying a single WelfareHallBean followed by an addappedExp long;
 * writing and reading keep that order, and getQueue and getServer return null.
 */
namespace MU.Data.Net
{
	public class ResWelfareHallRewardMessage : Message
	{
		public ResWelfareHallRewardMessage()
		{
		}
		
		private Data.Net.WelfareHallBean _bean;
		
		public Data.Net.WelfareHallBean bean
		{
			get
			{
				return this._bean;
			}
			set
			{
				this._bean = value;
			}
		}
		
		private long _addappedExp;
		
		public long addappedExp
		{
			get
			{
				return this._addappedExp;
			}
			set
			{
				this._addappedExp = value;
			}
		}
		
		protected override bool writing()
		{
			// The nested bean is written by its own writing method before the long, so reading
			// must decode the bean first.
			this.writeBean(this.bean);
			this.writeLong(this.addappedExp);
			return true;
		}
		
		public override int getId()
		{
			return 140201;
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
			this.bean = this.readBean<Data.Net.WelfareHallBean>();
			this.addappedExp = this.readLong();
			return true;
		}
	}
}
