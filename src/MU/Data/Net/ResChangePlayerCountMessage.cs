/*
 * Carries an int type and an int count, which writing sends in that order and reading takes back
 * in the same order.
 */
using System.Xml.Serialization;

namespace MU.Data.Net
{
	public class ResChangePlayerCountMessage : Message
	{
		private int _type;
		private int _count;
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}
		public int count
		{
			get { return _count; }
			set { _count = value; }
		}

		public ResChangePlayerCountMessage()
		{
		}

		protected override bool writing()
		{
			writeInt(type);
			writeInt(count);
			return true;
		}

		public override int getId()
		{
			return 525307;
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
		/// Reads type before count to match writing; swapping the two reads would exchange the
		/// values.
		/// </summary>
		protected override bool reading()
		{
			type = readInt();
			count = readInt();
			return true;
		}
	}
}
