/*
 * Message 700246 whose body is one string, movieId, written by writeString and read by readString.
 */
namespace MU.Data.Net
{
	public class ReqPlotFinishMessage : Message
	{
		private string _movieId;
		
		
		public ReqPlotFinishMessage()
		{
		}

		public string movieId
		{
			set
			{
				_movieId = value;
			}
			get
			{
				return _movieId;
			}
		}

		protected override bool writing()
		{
			// Sole field; reading() consumes exactly one string to match this write.
			writeString(movieId);
			return true;
		}

		
		public override int getId()
		{
			return 700246;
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
			movieId = readString();
			
			return true;
		}
	}
}
