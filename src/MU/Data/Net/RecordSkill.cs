/*
 * Wraps a single skill model id, which writing and reading carry as one int. An instance that was
 * never set sends zero.
 */
namespace MU.Data.Net
{
	/// <summary>
	/// 技能
	/// </summary>
	public class RecordSkill:Bean {
		
		/** 技能模型编号 */
		private int _modelId;
		
		public int modelId {
			get {
				return _modelId;
			}
			set { 
				this._modelId = value;				
			}
		}



		public RecordSkill() {

		}






		protected override bool writing() {
			writeInt(modelId);
			return true;

		}

		protected override bool reading() {
			modelId = readInt();
			return true;
		}

	}
}
