/*
 * A request carrying two ints, viewId then targetId, written and read in that order.
 */
namespace MU.Data.Net
{
	public class ReqFindYourSisterClickMessage : Message
	{
		private int _viewId;
		private int _targetId;
		public ReqFindYourSisterClickMessage()
		{
		}
		public int viewId
		{
			get
			{
				return _viewId;
			}
			set
			{
				_viewId = value;
			}
		}

		public int targetId
		{
			get
			{
				return _targetId;
			}
			set
			{
				_targetId = value;
			}
		}

		/// <summary>
		/// Both fields are ints, so swapping these two calls would still compile but would quietly
		/// exchange the values on the reading side.
		/// </summary>
		protected override bool writing()
		{
			writeInt(viewId);
			writeInt(targetId);
			return true;
		}

		public override int getId() { return 736002; } 

		public string getQueue() { return null; }

		public string getServer() { return null; }

		protected override bool reading()
		{
			viewId = readInt();
			targetId = readInt();
			return true;
		}
	}
}
