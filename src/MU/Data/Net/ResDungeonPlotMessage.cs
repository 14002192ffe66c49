/*
 * Message 700068 whose sole field is an int plotId, written with writeInt and read with readInt.
 */
namespace MU.Data.Net
{
	public class ResDungeonPlotMessage : Message
	{
		private int _plotId;
		
		
		public ResDungeonPlotMessage()
		{
		}

		public int plotId
		{
			set
			{
				_plotId = value;
			}
			get
			{
				return _plotId;
			}
		}

		protected override bool writing()
		{
			// One int makes up the entire body.
			writeInt(plotId);
			return true;
		}

		
		public override int getId()
		{
			return 700068;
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
			plotId = readInt();
			
			return true;
		}
	}
}
