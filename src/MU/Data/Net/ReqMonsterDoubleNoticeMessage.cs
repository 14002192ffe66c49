/*
 * Message carrying a byte type, a byte status and a string content, written and read in that same
 * order under id 114303.
 */
namespace MU.Data.Net
{
	public class ReqMonsterDoubleNoticeMessage:Message
	{
		private byte _type;
		private byte _status;
		private string _content;
		public ReqMonsterDoubleNoticeMessage()
		{
		}

		public byte type{get { return _type;} set {_type = value;}}
		public byte status{get { return _status;} set {_status = value;}}
		public string content{get { return _content;} set {_content = value;}}

		protected override bool writing()
		{
			writeByte(type);
			writeByte(status);
			writeString(content);
			return true;
		}

		public override int getId()
		{
			return 114303;
		}

		public string getQueue()
		{
			return null;
		}

		public string getServer()
		{
			return null;
		}

		/// <summary>
		/// Fields must be read in exactly the order writing() sends them. Because type and status
		/// are both bytes, swapping them would exchange their values without any read error.
		/// </summary>
		protected override bool reading()
		{
			type = readByte();
			status = readByte();
			content = readString();
			return true;
		}
	}
}
