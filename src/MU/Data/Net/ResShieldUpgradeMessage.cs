/*
 * Reports a shield upgrade result: max shield, level and experience, followed by a list of
 * ShieldSkillInfo beans. The scalars come first in fixed order, then a short count and that many
 * beans. reading consumes the fields in the same sequence, so the counted list must stay last.
 */
using System.Collections.Generic;

namespace MU.Data.Net
{
	public class ResShieldUpgradeMessage : Message
	{
		private int _maxShield;
		private int _level;
		private long _exp;
		private List<ShieldSkillInfo> _skills = new List<ShieldSkillInfo>();
		
		public ResShieldUpgradeMessage()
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
		
		public int level{
			get{
				return _level;
			}
			set{ 
				_level = value;
			}
		}
		
		public long exp{
			get{
				return _exp;
			}
			set{ 
				_exp = value;
			}
		}
		
		public List<ShieldSkillInfo> skills{
			get{
				return _skills;
			}
			set{ 
				_skills = value;
			}
		}


		protected override bool writing()
		{
			this.writeInt(this.maxShield);
			this.writeInt(this.level);
			this.writeLong(this.exp);
			// The skill count is written right after the experience, so with two skills the tail
			// is 2 followed by two encoded beans.
			this.writeShort(this.skills.Count);
			for(int _i421=0;_i421<this.skills.Count;_i421++){
				this.writeBean(this.skills[_i421]);
			}

			
			return true;
		}
		public override int getId()
		{
			return 744102;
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
			this.level=readInt();
			this.exp=readLong();
			// This count is read only after the three scalars, and each decoded skill is appended
			// to the existing list.
			int _e421 = readShort();
			for (int _i421 = 0; _i421 < _e421; ++_i421){
				this.skills.Add(this.readBean<ShieldSkillInfo>());
			}

			return true;
		}
	}
}
