/*
 * Describes the use of one item as four ints: item id, times used, the amount one use adds, and
 * the maximum number of uses. writing and reading follow that exact order. No check ties
 * useOnceNum to maxUseNum, so any pair of values passes through unchanged, including a count above
 * the maximum.
 */
namespace MU.Data.Net
{
	/// <summary>
	/// 使用物品
	/// </summary>
	public class MagicUseOnceInfo:Bean {
		
		/** 物品编号 */
		private int _itemId;
		/** 使用次数 */
		private int _useOnceNum;
		/** 一次使用增加值 */
		private int _useOnceValue;
		/** 可使用最大次数 */
		private int _maxUseNum;
		
		public int itemId {
			get {
				return _itemId;
			}
			set { 
				this._itemId = value;				
			}
		}

		public int useOnceNum {
			get {
				return _useOnceNum;
			}
			set { 
				this._useOnceNum = value;				
			}
		}

		public int useOnceValue {
			get {
				return _useOnceValue;
			}
			set { 
				this._useOnceValue = value;				
			}
		}

		public int maxUseNum {
			get {
				return _maxUseNum;
			}
			set { 
				this._maxUseNum = value;				
			}
		}



		public MagicUseOnceInfo() {

		}






		protected override bool writing() {
			writeInt(itemId);
			writeInt(useOnceNum);
			writeInt(useOnceValue);
			writeInt(maxUseNum);
			return true;

		}

		protected override bool reading() {
			itemId = readInt();
			useOnceNum = readInt();
			useOnceValue = readInt();
			maxUseNum = readInt();
			return true;
		}

	}
}
