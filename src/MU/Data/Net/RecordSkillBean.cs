/*
 * Holds a skill model id and a skill level, sent as two ints with the id first. writing and
 * reading use the same order, and the layout matches MagicSkillInfo field for field.
 */
namespace MU.Data.Net
{
	/// <summary>
	/// 游戏区服 - 学习书技能信息
	/// </summary>
	public class RecordSkillBean:Bean {
		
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



		public RecordSkillBean() {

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
