/*
 * Message with id 140001 carrying two ints, id then type; writing and reading keep that order, and
 * getQueue and getServer return null.
 */
namespace MU.Data.Net
{
	public class ReqWelfareHallRewardMessage : Message
	{
		public ReqWelfareHallRewardMessage()
		{
		}
		
		private int _id;
		
		/// <summary>
		/// This id property is a payload field and is separate from getId, which returns the fixed
		/// message id.
		/// </summary>
		public int id
		{
			get
			{
				return this._id;
			}
			set
			{
				this._id = value;
			}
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
		
		protected override bool writing()
		{
			this.writeInt(this.id);
			this.writeInt(this.type);
			return true;
		}
		
		public override int getId()
		{
			return 140001;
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
			this.id = this.readInt();
			this.type = this.readInt();
			return true;
		}
	}
}
