/*
 * Crystal gathering limit message carrying a bool isMax and an int leftTimes, in that order, under
 * id 120121.
 */
namespace MU.Data.Net
{
	/// <summary>
	/// 采集晶石已达上限
	/// </summary>
	public class ResCrystalGatherMaxMessage:Message
	{
		private bool _isMax;
		private int _leftTimes;
		public ResCrystalGatherMaxMessage()
		{
		}
		/// <summary>
		/// 是否已达上限
		/// </summary>
		public bool isMax{get { return _isMax;} set {_isMax = value;}}
		/// <summary>
		/// 剩余可采集次数
		/// </summary>
		public int leftTimes{get { return _leftTimes;} set {_leftTimes = value;}}

		protected override bool writing()
		{
			writeBool(isMax);
			writeInt(leftTimes);
			return true;
		}

		public override int getId()
		{
			return 120121;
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
		/// isMax is read first, and reading leftTimes before it would misalign both values.
		/// </summary>
		protected override bool reading()
		{
			isMax = readBool();
			leftTimes = readInt();
			return true;
		}
	}
}
