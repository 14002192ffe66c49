/*
 * Response carrying a single GSLog bean, written by writeBean and read by readBean. It holds one
 * entry, unlike the list message, which sends many.
 */
namespace MU.Data.Net
{
	//添加日志消息
	public class ResGSLogAppendMessage : Message {
		//日志
		private GSLog _log;

		public ResGSLogAppendMessage(){}


		public GSLog log{
			set{ _log = value;}
			get{return _log;}
		}
		
		protected override bool writing()
		{
			writeBean(log);
			return true;
		}
		
		public override int getId()
		{
			return 730365;
		}
		public  string getQueue() {
			return null;
		}
		public  string getServer() {
			return null;
		}
		protected override bool reading()
		{
			log = this.readBean<GSLog>();
			return true;
		}
	}
}
