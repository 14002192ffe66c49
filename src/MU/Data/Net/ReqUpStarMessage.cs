/*
 * A request carrying a single int type. writing and reading each move exactly that one int. getId
 * returns 600213, and the queue and server accessors return null.
 */
namespace MU.Data.Net
{
	/// <summary>
	/// 升级书技能星阶级
	/// </summary>
	public class ReqUpStarMessage:Message {
		
		/** 类型，book_step书技能星阶级 magic_step魔法技能星阶级 */
		private int _type;
		
		public int type {
			get {
				return _type;
			}
			set { 
				this._type = value;				
			}
		}



		public ReqUpStarMessage() {

		}





		protected override bool writing() {
			writeInt(type);
			return true;

		}

		public override int getId() {
			return 600213;
		}

		public string getQueue() {
			return null;
		}

		public string getServer() {
			return null;
		}
		protected override bool reading() {
			type = readInt();
			return true;
		}

	}
}
