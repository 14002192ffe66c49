/*
 * Carries a skill and level pair. writing sends both as ints, skill first, and reading takes them
 * back in the same order, so any change to one override must be made in the other.
 */
namespace MU.Data.Net
{
	public class HorseWeaponSkillInfo:Bean {
		
		private int _skill;
		private int _level;
		
		public int skill {
			get {
				return _skill;
			}
			set { 
				this._skill = value;				
			}
		}

		public int level {
			get {
				return _level;
			}
			set { 
				this._level = value;				
			}
		}



		public HorseWeaponSkillInfo() {

		}






		protected override bool writing() {
			writeInt(skill);
			writeInt(level);
			return true;

		}

		protected override bool reading() {
			skill = readInt();
			level = readInt();
			return true;
		}

	}
}
