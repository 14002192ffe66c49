/*
 * Message with a string content and an int serverdi, serialized in that order under id 114304.
 */
namespace MU.Data.Net
{
	public class ReqMonsterDoubleTimeToGameMessage:Message
	{
		private string _content;
		private int _serverdi;
		public ReqMonsterDoubleTimeToGameMessage()
		{
		}

		public string content{get { return _content;} set {_content = value;}}
		public int serverdi{get { return _serverdi;} set {_serverdi = value;}}

		/// <summary>
		/// Writing the string before the int is part of the layout, and reading() relies on the
		/// same sequence to find where serverdi starts.
		/// </summary>
		protected override bool writing()
		{
			writeString(content);
			writeInt(serverdi);
			return true;
		}

		public override int getId()
		{
			return 114304;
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
			content = readString();
			serverdi = readInt();
			return true;
		}
	}
}
