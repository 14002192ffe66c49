/*
 * Message carrying a single int level; writing and reading handle only that field, getId returns
 * the constant 200101, and getQueue and getServer both return null.
 */
using MU.Data.Net;
namespace MU.Data.Net
{
	public class GmLevelMessage:Message
	{
		private int _level;
		public GmLevelMessage()
		{
		}
		
		public int level
		{
			get
			{
				return this._level;
			}
			set
			{
				this._level = value;
			}
		}
		
		protected override bool writing()
		{
			base.writeInt(this.level);
			return true;
		}
		
		public override int getId()
		{
			return 200101;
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
			this.level = base.readInt();
			return true;
		}
	}
}
