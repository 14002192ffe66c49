/*
 * A request carrying one password string, sent with writeString and read with readString. It has
 * no other payload, and getId returns the constant 123004.
 */
namespace MU.Data.Net
{
	/// <summary>
	/// 请求解锁
	/// </summary>
	public class ReqUnLockMessage:Message {
		
		/** 密码 */
		private string _password;
		
		public string password {
			get {
				return _password;
			}
			set { 
				this._password = value;				
			}
		}



		public ReqUnLockMessage() {

		}





		protected override bool writing() {
			writeString(password);
			return true;

		}

		public override int getId() {
			return 123004;
		}

		public string getQueue() {
			return null;
		}

		public string getServer() {
			return null;
		}
		protected override bool reading() {
			password = readString();
			return true;
		}

	}
}
