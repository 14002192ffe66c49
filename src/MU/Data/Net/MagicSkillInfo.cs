/*
 * Pairs a skill model id with its level and serializes them as two ints, model id first. The
 * layout matches RecordSkillBean, which sends the same two fields in the same order.
 */
namespace MU.Data.Net
{
	/// <summary>
	/// 技能
	/// </summary>
	public class MagicSkillInfo:Bean {
		
		/** 技能编号 */
		private int _skillModelId;
		/** 技能等级 */
		private int _skillLv;
		
		public int skillModelId {
			get {
				return _skillModelId;
			}
			set { 
				this._skillModelId = value;				
			}
		}

		public int skillLv {
			get {
				return _skillLv;
			}
			set { 
				this._skillLv = value;				
			}
		}



		public MagicSkillInfo() {

		}






		protected override bool writing() {
			writeInt(skillModelId);
			writeInt(skillLv);
			return true;

		}

		protected override bool reading() {
			skillModelId = readInt();
			skillLv = readInt();
			return true;
		}

	}
}
