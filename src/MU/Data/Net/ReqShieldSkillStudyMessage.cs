/*
 * Asks to study one shield skill, chosen by its int skill id. The body is that one int, written
 * and read in the same position.
 */
namespace MU.Data.Net
{
	public class ReqShieldSkillStudyMessage : Message
	{
		private int _skillId;
		
		public ReqShieldSkillStudyMessage()
		{
		}
		
		public int skillId{
			get{
				return _skillId;
			}
			set{ 
				_skillId = value;
			}
		}


		protected override bool writing()
		{
			this.writeInt(this.skillId);
			
			return true;
		}
		public override int getId()
		{
			return 744005;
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
			this.skillId=readInt();

			return true;
		}
	}
}
