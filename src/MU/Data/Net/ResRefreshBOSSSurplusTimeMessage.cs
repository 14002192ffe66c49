/*
 * Message carrying one int time under id 114113, written with writeInt and read with readInt. This
 * code gives the value no unit.
 */
namespace MU.Data.Net
{
	/// <summary>
	/// 剩余时间刷新消息
	/// </summary>
	public class ResRefreshBOSSSurplusTimeMessage:Message
	{
		private int _time;
		public ResRefreshBOSSSurplusTimeMessage()
		{
		}
		/// <summary>
		/// 时间点
		/// </summary>
		public int time{get { return _time;} set {_time = value;}}

		protected override bool writing()
		{
			writeInt(time);
			return true;
		}

		public override int getId()
		{
			return 114113;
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
			time = readInt();
			return true;
		}
	}
}
