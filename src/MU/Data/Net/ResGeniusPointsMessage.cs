/*
 * Message carrying one int geniusPoints value, written and read as a single int with no other
 * fields; getId returns 102113, and getQueue and getServer return null.
 */
using MU.Data.Net;
namespace MU.Data.Net
{
	public class ResGeniusPointsMessage:Message
	{
		private int _geniusPoints;
		public ResGeniusPointsMessage()
		{
		}
		
		public int geniusPoints
		{
			get
			{
				return this._geniusPoints;
			}
			set
			{
				this._geniusPoints = value;
			}
		}
		
		protected override bool writing()
		{
			base.writeInt(this.geniusPoints);
			return true;
		}
		
		public override int getId()
		{
			return 102113;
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
			this.geniusPoints = base.readInt();
			return true;
		}
	}
}
