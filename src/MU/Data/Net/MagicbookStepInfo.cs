/*
 * Carries a type and a step level as two ints, with type first in both writing and reading. The
 * type travels as a plain int, so any value passes through without a check.
 */
namespace MU.Data.Net
{
	/// <summary>
	/// 游戏区服 - 书技能阶数
	/// </summary>
	public class MagicbookStepInfo:Bean {
		
		/** 类型exp exp经验book 书精魄 */
		private int _type;
		/** 级别 */
		private int _step;
		
		public int type {
			get {
				return _type;
			}
			set { 
				this._type = value;				
			}
		}

		public int step {
			get {
				return _step;
			}
			set { 
				this._step = value;				
			}
		}



		public MagicbookStepInfo() {

		}






		protected override bool writing() {
			writeInt(type);
			writeInt(step);
			return true;

		}

		protected override bool reading() {
			type = readInt();
			step = readInt();
			return true;
		}

	}
}
