/*
 * A reply whose payload is one int, composeLev, written with writeInt and read with readInt.
 */
namespace MU.Data.Net
{
	public class ResGemComposeMessage : Message
	{
		private int _composeLev; // ;//	Int 合成出来的宝石等级		后台返回
		public ResGemComposeMessage()
		{
		}
		public int composeLev
		{
			get
			{
				return _composeLev;
			}
			set
			{
				_composeLev = value;
			}
		}

		protected override bool writing()
		{
			writeInt(composeLev);
			return true;
		}

		public override int getId() { return 700002; } 

		public string getQueue() { return null; }

		public string getServer() { return null; }

		protected override bool reading()
		{
			composeLev = readInt();
			return true;
		}
	}
}
