/*
 * Response with one value, the boss's current hp as a long. writing and reading move it in the
 * same single position, and nothing else is in the body.
 */
namespace MU.Data.Net
{
	//boss当前血量
	public class ResBannerBossCurrentHp : Message {
		//当前
		private long _currentBossHp;

		public ResBannerBossCurrentHp(){}


		public long currentBossHp{
			set{ _currentBossHp = value;}
			get{return _currentBossHp;}
		}
		
		protected override bool writing()
		{
			writeLong(currentBossHp);
			return true;
		}
		
		public override int getId()
		{
			return 730317;
		}
		public  string getQueue() {
			return null;
		}
		public  string getServer() {
			return null;
		}
		protected override bool reading()
		{
			currentBossHp = readLong();
			return true;
		}
	}
}
