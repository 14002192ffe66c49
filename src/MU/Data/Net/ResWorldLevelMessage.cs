/*
 * Message with id 700202 carrying two ints, worldLevel then addPercent; writing and reading keep
 * that order, and getQueue and getServer return null.
 */
namespace MU.Data.Net
{
	public class ResWorldLevelMessage : Message
	{
		public ResWorldLevelMessage()
		{
		}
		
		private int _worldLevel;
		
		public int worldLevel
		{
			get
			{
				return this._worldLevel;
			}
			set
			{
				this._worldLevel = value;
			}
		}
		
		private int _addPercent;
		
		public int addPercent
		{
			get
			{
				return this._addPercent;
			}
			set
			{
				this._addPercent = value;
			}
		}
		
		protected override bool writing()
		{
			// Both fields are ints, so swapping them in one method alone still reads without error
			// but exchanges the two values.
			this.writeInt(this.worldLevel);
			this.writeInt(this.addPercent);
			return true;
		}
		
		public override int getId()
		{
			return 700202;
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
			this.worldLevel = this.readInt();
			this.addPercent = this.readInt();
			return true;
		}
	}
}
