
/*
 * Bean of four ints, qid, progress, config and bless, used as one entry of the events list in
 * ResSpringFestivalPanelMessage.
 */
namespace MU.Data.Net
{	
	public class SpringFestivalEventBean : Bean
	{
		private int _qid; 
		private int _progress; 
		private int _config; 
		private int _bless; 
		public SpringFestivalEventBean()
		{
		}
		 		 
			public int qid
			{
				get{ return _qid; }
				set{ _qid = value; }
			}
		 		 
			public int progress
			{
				get{ return _progress; }
				set{ _progress = value; }
			}
		 		 
			public int config
			{
				get{ return _config; }
				set{ _config = value; }
			}
		 		 
			public int bless
			{
				get{ return _bless; }
				set{ _bless = value; }
			}
		
		protected override bool writing()
		{
			writeInt(qid);
			writeInt(progress);
			writeInt(config);
			writeInt(bless);
			return true;
		}
		
		/// <summary>
		/// All four fields are ints, so only keeping the same order as writing() keeps them apart;
		/// reordering one side would mix up values silently.
		/// </summary>
		protected override bool reading()
		{
			qid = readInt();
			progress = readInt();
			config = readInt();
			bless = readInt();
			return true;
		}
	}

}
