/*
 * Carries one int jumpMaxSpeed that writing sends with writeInt and reading restores with readInt,
 * while getQueue and getServer return null.
 */
using System.Xml.Serialization;

namespace MU.Data.Net
{
	public class ResJumpMaxSpeedMessage : Message
	{
		/// <summary>
		/// An int field, so it covers the full signed 32-bit range.
		/// </summary>
		private int _jumpMaxSpeed;
		public int jumpMaxSpeed
		{
			get { return _jumpMaxSpeed; }
			set { _jumpMaxSpeed = value; }
		}

		public ResJumpMaxSpeedMessage()
		{
		}

		protected override bool writing()
		{
			writeInt(jumpMaxSpeed);
			return true;
		}

		public override int getId()
		{
			return 103135;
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
			jumpMaxSpeed = readInt();
			return true;
		}
	}
}
