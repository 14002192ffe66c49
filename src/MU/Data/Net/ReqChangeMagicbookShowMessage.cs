/*
 * A request carrying one int, type, which writing sends and reading takes back as a single int.
 * getId always returns 600041, and getQueue and getServer always return null.
 */
namespace MU.Data.Net
{
	/// <summary>
	/// 改变魔法书显示
	/// </summary>
	public class ReqChangeMagicbookShowMessage:Message {
		
		/** 类型，1 书技能列表 2 放生技能列表 */
		private int _type;
		
		public int type {
			get {
				return _type;
			}
			set { 
				this._type = value;				
			}
		}



		public ReqChangeMagicbookShowMessage() {

		}





		protected override bool writing() {
			writeInt(type);
			return true;

		}

		public override int getId() {
			return 600041;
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
