/*
 * Carries one attribute change as three ints: the attribute id, the changed value and the value
 * before the change. writing and reading walk the fields in that same order, so a field added to
 * one needs the same place in the other.
 */
namespace MU.Data.Net
{
	/// <summary>
	/// 属性改变
	/// </summary>
	public class MagicAttrInfo:Bean {
		
		/** 属性编号 */
		private int _attrId;
		/** 属性改变值 */
		private int _attrValue;
		/** 属性改变前值 */
		private int _attrValueBefor;
		
		public int attrId {
			get {
				return _attrId;
			}
			set { 
				this._attrId = value;				
			}
		}

		public int attrValue {
			get {
				return _attrValue;
			}
			set { 
				this._attrValue = value;				
			}
		}

		public int attrValueBefor {
			get {
				return _attrValueBefor;
			}
			set { 
				this._attrValueBefor = value;				
			}
		}



		public MagicAttrInfo() {

		}






		protected override bool writing() {
			writeInt(attrId);
			writeInt(attrValue);
			writeInt(attrValueBefor);
			return true;

		}

		protected override bool reading() {
			attrId = readInt();
			attrValue = readInt();
			attrValueBefor = readInt();
			return true;
		}

	}
}
