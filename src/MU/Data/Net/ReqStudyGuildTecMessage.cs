/*
 * Request carrying one guild skill type as a byte. Because the field is a byte, only values 0 to
 * 255 fit; writing sends it and reading restores it unchanged.
 */
namespace MU.Data.Net
{
	//学习公会科技
	public class ReqStudyGuildTecMessage : Message {
		//公会科技类型
		private byte _guildSkillType;

		public ReqStudyGuildTecMessage(){}


		public byte guildSkillType{
			set{ _guildSkillType = value;}
			get{return _guildSkillType;}
		}
		
		protected override bool writing()
		{
			writeByte(guildSkillType);
			return true;
		}
		
		public override int getId()
		{
			return 730120;
		}
		public  string getQueue() {
			return null;
		}
		public  string getServer() {
			return null;
		}
		protected override bool reading()
		{
			guildSkillType = readByte();
			return true;
		}
	}
}
