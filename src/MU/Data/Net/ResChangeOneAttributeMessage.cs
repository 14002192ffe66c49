/*
 * Carries six int attribute values followed by a one-byte type. Writing emits them in declaration
 * order, and reading restores them in the same order, ending with the byte.
 */
using System.Xml.Serialization;

namespace MU.Data.Net
{
	public class ResChangeOneAttributeMessage : Message
	{
		private int _endValue;
		private int _strength;
		private int _vitality;
		private int _agile;
		private int _intelligence;
		private int _restPlusPoint;
		/// <summary>
		/// Sent last, as a single byte after the six ints.
		/// </summary>
		private byte _type;
		public int endValue
		{
			get { return _endValue; }
			set { _endValue = value; }
		}
		public int strength
		{
			get { return _strength; }
			set { _strength = value; }
		}
		public int vitality
		{
			get { return _vitality; }
			set { _vitality = value; }
		}
		public int agile
		{
			get { return _agile; }
			set { _agile = value; }
		}
		public int intelligence
		{
			get { return _intelligence; }
			set { _intelligence = value; }
		}
		public int restPlusPoint
		{
			get { return _restPlusPoint; }
			set { _restPlusPoint = value; }
		}
		public byte type
		{
			get { return _type; }
			set { _type = value; }
		}

		public ResChangeOneAttributeMessage()
		{
		}

		protected override bool writing()
		{
			writeInt(endValue);
			writeInt(strength);
			writeInt(vitality);
			writeInt(agile);
			writeInt(intelligence);
			writeInt(restPlusPoint);
			writeByte(type);
			return true;
		}

		public override int getId()
		{
			return 103891;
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
		/// All six leading fields are ints, so a misordered read here would shift values between
		/// attributes without any error. Only the final field is read as a byte.
		/// </summary>
		protected override bool reading()
		{
			endValue = readInt();
			strength = readInt();
			vitality = readInt();
			agile = readInt();
			intelligence = readInt();
			restPlusPoint = readInt();
			type = readByte();
			return true;
		}
	}
}
