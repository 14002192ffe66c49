/*
 * Request message holding an int index and an int cost, both written and read in that order. getId
 * returns 129002, and getQueue and getServer return null.
 */
using MU.Data.Net;
namespace MU.Data.Net
{
	public class ReqDoFlopMessage:Message
	{
		private int _index;
		private int _cost;
		public ReqDoFlopMessage()
		{
		}
		
		public int index
		{
			get
			{
				return this._index;
			}
			set
			{
				this._index = value;
			}
		}
		
		public int cost
		{
			get
			{
				return this._cost;
			}
			set
			{
				this._cost = value;
			}
		}
		
		protected override bool writing()
		{
			base.writeInt(this.index);
			base.writeInt(this.cost);
			return true;
		}
		
		public override int getId()
		{
			return 129002;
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
			this.index = base.readInt();
			this.cost = base.readInt();
			return true;
		}
	}
}
