/*
 * Carries one isSuccess byte that writing sends with writeByte and reading restores with readByte,
 * while getQueue and getServer return null.
 */
using System.Xml.Serialization;

namespace MU.Data.Net
{
	public class ResCollectImproveRewardMessage : Message
	{
		/// <summary>
		/// Held as a byte rather than a bool, so any value from 0 to 255 passes through.
		/// </summary>
		private byte _isSuccess;
		public byte isSuccess
		{
			get { return _isSuccess; }
			set { _isSuccess = value; }
		}

		public ResCollectImproveRewardMessage()
		{
		}

		protected override bool writing()
		{
			writeByte(isSuccess);
			return true;
		}

		public override int getId()
		{
			return 529118;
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
			isSuccess = readByte();
			return true;
		}
	}
}
