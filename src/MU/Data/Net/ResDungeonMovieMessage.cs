/*
 * Message 700070 holding an int dungeonModelId and a bool first, written and read in that order.
 */
namespace MU.Data.Net
{
	public class ResDungeonMovieMessage : Message
	{
		private int _dungeonModelId;
		private bool _first;
		
		
		public ResDungeonMovieMessage()
		{
		}

		public int dungeonModelId
		{
			set
			{
				_dungeonModelId = value;
			}
			get
			{
				return _dungeonModelId;
			}
		}

		public bool first
		{
			set
			{
				_first = value;
			}
			get
			{
				return _first;
			}
		}

		protected override bool writing()
		{
			// Int before bool; reading() follows the same sequence, so reordering either side
			// would misread both fields.
			writeInt(dungeonModelId);
			writeBool(first);
			return true;
		}

		
		public override int getId()
		{
			return 700070;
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
			dungeonModelId = readInt();
			first = readBool();
			
			return true;
		}
	}
}
