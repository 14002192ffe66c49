/*
 * Message with three ints, geniusId, level and maxLevel, serialized in that order; getId returns
 * 102117. Because all three have the same type, only the order in writing and reading keeps them
 * apart, so a swap on one side would mix the values without any error.
 */
using MU.Data.Net;
namespace MU.Data.Net
{
	public class ResGeniusUpdateMessage:Message
	{
		private int _geniusId;
		private int _level;
		private int _maxLevel;
		public ResGeniusUpdateMessage()
		{
		}
		
		public int geniusId
		{
			get
			{
				return this._geniusId;
			}
			set
			{
				this._geniusId = value;
			}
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
		
		public int maxLevel
		{
			get
			{
				return this._maxLevel;
			}
			set
			{
				this._maxLevel = value;
			}
		}
		
		protected override bool writing()
		{
			base.writeInt(this.geniusId);
			base.writeInt(this.level);
			base.writeInt(this.maxLevel);
			return true;
		}
		
		public override int getId()
		{
			return 102117;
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
			this.geniusId = base.readInt();
			this.level = base.readInt();
			this.maxLevel = base.readInt();
			return true;
		}
	}
}
