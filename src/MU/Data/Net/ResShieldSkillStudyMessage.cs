/*
 * Answers a shield skill study with the new max shield and the skill's ShieldSkillInfo bean. The
 * int goes before the bean, and reading restores them in that order.
 */
namespace MU.Data.Net
{
	public class ResShieldSkillStudyMessage : Message
	{
		private int _maxShield;
		private ShieldSkillInfo _skillInfo;
		
		public ResShieldSkillStudyMessage()
		{
		}
		
		public int maxShield{
			get{
				return _maxShield;
			}
			set{ 
				_maxShield = value;
			}
		}
		
		public ShieldSkillInfo skillInfo{
			get{
				return _skillInfo;
			}
			set{ 
				_skillInfo = value;
			}
		}


		protected override bool writing()
		{
			this.writeInt(this.maxShield);
			// skillInfo starts unassigned, so a caller building this message must set it before
			// writing.
			this.writeBean(this.skillInfo);
			
			return true;
		}
		public override int getId()
		{
			return 744105;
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
			this.maxShield=readInt();
			this.skillInfo=this.readBean<ShieldSkillInfo>();

			return true;
		}
	}
}
