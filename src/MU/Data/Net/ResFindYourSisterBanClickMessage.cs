/*
 * A reply carrying one countdown. It is held as an int but goes through writeShort and readShort,
 * unlike the fields that use writeInt elsewhere.
 */
namespace MU.Data.Net
{
	public class ResFindYourSisterBanClickMessage : Message
	{
		private int _banTime;// 禁点倒计时
		public ResFindYourSisterBanClickMessage()
		{
		}
		public int banTime
		{
			get
			{
				return _banTime;
			}
			set
			{
				_banTime = value;
			}
		}

		protected override bool writing()
		{
			writeShort(banTime);
			return true;
		}

		public override int getId() { return 736103; } 

		public string getQueue() { return null; }

		public string getServer() { return null; }

		protected override bool reading()
		{
			banTime = readShort();
			return true;
		}
	}
}
