/*
 * Message 700023 wrapping one DungeonBean: writing() passes it to writeBean and reading() rebuilds
 * it with readBean<DungeonBean>.
 */
namespace MU.Data.Net
{
	public class ResDungeonMessage : Message
	{
		private DungeonBean _dungeonBean;
		
		
		public ResDungeonMessage()
		{
		}

		public DungeonBean dungeonBean
		{
			set
			{
				_dungeonBean = value;
			}
			get
			{
				return _dungeonBean;
			}
		}

		protected override bool writing()
		{
			// The bean's own serialized layout forms the entire message body.
			writeBean(dungeonBean);
			return true;
		}

		
		public override int getId()
		{
			return 700023;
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
			dungeonBean = readBean<DungeonBean>();
			
			return true;
		}
	}
}
