/*
 * Message 700241 carrying one int, taskId, serialized with writeInt and parsed with readInt.
 */
namespace MU.Data.Net
{
	public class ReqPlotBlackRoomEnterMessage : Message
	{
		private int _taskId;
		
		
		public ReqPlotBlackRoomEnterMessage()
		{
		}

		public int taskId
		{
			set
			{
				_taskId = value;
			}
			get
			{
				return _taskId;
			}
		}

		protected override bool writing()
		{
			// The only value on the wire; reading() must take exactly one int.
			writeInt(taskId);
			return true;
		}

		
		public override int getId()
		{
			return 700241;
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
			taskId = readInt();
			
			return true;
		}
	}
}
