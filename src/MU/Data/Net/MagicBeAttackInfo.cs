/*
 * Describes one hit on a target: a long target id, then an int result and an int hurt. writing and
 * reading use the same order and widths, long first, so changing a width in only one of the two
 * overrides would misalign every field after it.
 */
namespace MU.Data.Net
{
	/// <summary>
	/// 被攻击
	/// </summary>
	public class MagicBeAttackInfo:Bean {
		
		/** 目标Id */
		private long _targetId;
		/** 技能使用结果 */
		private int _result;
		/** 技能伤害 */
		private int _hurt;
		
		public long targetId {
			get {
				return _targetId;
			}
			set { 
				this._targetId = value;				
			}
		}

		public int result {
			get {
				return _result;
			}
			set { 
				this._result = value;				
			}
		}

		public int hurt {
			get {
				return _hurt;
			}
			set { 
				this._hurt = value;				
			}
		}



		public MagicBeAttackInfo() {

		}






		protected override bool writing() {
			writeLong(targetId);
			writeInt(result);
			writeInt(hurt);
			return true;

		}

		protected override bool reading() {
			targetId = readLong();
			result = readInt();
			hurt = readInt();
			return true;
		}

	}
}
