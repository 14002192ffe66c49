/*
 * A request carrying a password and an answer, both strings. writing sends the password first and
 * the answer second. getId returns 123002, and getQueue and getServer return null for every
 * instance.
 */
namespace MU.Data.Net
{
	/// <summary>
	/// 修改密码
	/// </summary>
	public class ReqUpdateLockMessage:Message {
		
		/** 密码 */
		private string _password;
		/** 隐私保护答案 */
		private string _answer;
		
		public string password {
			get {
				return _password;
			}
			set { 
				this._password = value;				
			}
		}

		public string answer {
			get {
				return _answer;
			}
			set { 
				this._answer = value;				
			}
		}



		public ReqUpdateLockMessage() {

		}





		protected override bool writing() {
			writeString(password);
			writeString(answer);
			return true;

		}

		public override int getId() {
			return 123002;
		}

		public string getQueue() {
			return null;
		}

		public string getServer() {
			return null;
		}
		protected override bool reading() {
			answer = readString();
			return true;
		}

	}
}
