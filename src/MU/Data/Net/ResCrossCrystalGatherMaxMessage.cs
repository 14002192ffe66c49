/*
 * Cross-server crystal gathering limit flag: a single bool isMax, written with writeBool and read
 * with readBool under id 144225.
 */
namespace MU.Data.Net
{
	/// <summary>
	/// 采集晶石已达上限(跨服)
	/// </summary>
	public class ResCrossCrystalGatherMaxMessage:Message
	{
		private bool _isMax;
		public ResCrossCrystalGatherMaxMessage()
		{
		}
		/// <summary>
		/// 是否已达上限
		/// </summary>
		public bool isMax{get { return _isMax;} set {_isMax = value;}}

		protected override bool writing()
		{
			writeBool(isMax);
			return true;
		}

		public override int getId()
		{
			return 144225;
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
			isMax = readBool();
			return true;
		}
	}
}
