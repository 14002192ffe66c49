/*
 * Response carrying the allied guild id as one long. writing and reading handle only that value,
 * so the body holds nothing but allianceGuildId.
 */
namespace MU.Data.Net
{
	//结盟改变
	public class ResGuildAllianceChangedMessage : Message {
		//结盟的公会id
		private long _allianceGuildId;

		public ResGuildAllianceChangedMessage(){}


		public long allianceGuildId{
			set{ _allianceGuildId = value;}
			get{return _allianceGuildId;}
		}
		
		protected override bool writing()
		{
			writeLong(allianceGuildId);
			return true;
		}
		
		public override int getId()
		{
			return 730374;
		}
		public  string getQueue() {
			return null;
		}
		public  string getServer() {
			return null;
		}
		protected override bool reading()
		{
			allianceGuildId = readLong();
			return true;
		}
	}
}
