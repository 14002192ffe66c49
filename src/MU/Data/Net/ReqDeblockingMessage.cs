/*
 * A request carrying a single int type. writing and reading each handle just that int, getId
 * returns 600215 for every instance, and getQueue and getServer return null.
 */
namespace MU.Data.Net
{
	/// <summary>
	/// 请求解锁格子
	/// </summary>
	public class ReqDeblockingMessage:Message {
		
		/** 解锁的类型 */
		private int _type;
		
		public int type {
			get {
				return _type;
			}
			set { 
				this._type = value;				
			}
		}



		public ReqDeblockingMessage() {

		}





		protected override bool writing() {
			writeInt(type);
			return true;

		}

		public override int getId() {
			return 600215;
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
