/*
 * A reply of an int view followed by a bool result, written with writeInt and writeBool and read
 * back in the same order.
 */
namespace MU.Data.Net
{
	public class ResFindYourSisterClickMessage : Message
	{
		private int _view;
		private bool _result;
		public ResFindYourSisterClickMessage()
		{
		}
		public int view
		{
			get
			{
				return _view;
			}
			set
			{
				_view = value;
			}
		}

		public bool result
		{
			get
			{
				return _result;
			}
			set
			{
				_result = value;
			}
		}

		protected override bool writing()
		{
			writeInt(view);
			writeBool(result);
			return true;
		}

		public override int getId() { return 736102; } 

		public string getQueue() { return null; }

		public string getServer() { return null; }

		protected override bool reading()
		{
			view = readInt();
			result = readBool();
			return true;
		}
	}
}
