/*
 * A request that sets a lock using a password string, an int question and an answer string.
 * writing sends them in that order, string, int, string, and reading takes them back the same way,
 * so the int must stay between the two strings in both overrides. getId returns 123001.
 */
namespace MU.Data.Net
{
	/// <summary>
	/// 设置密码
	/// </summary>
	public class ReqSetLockMessage:Message {
		
		/** 密码 */
		private string _password;
		/** 隐私保护问题 */
		private int _question;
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

		public int question {
			get {
				return _question;
			}
			set { 
				this._question = value;				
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



		public ReqSetLockMessage() {

		}





		protected override bool writing() {
			writeString(password);
			writeInt(question);
			writeString(answer);
			return true;

		}

		public override int getId() {
			return 123001;
		}

		public string getQueue() {
			return null;
		}

		public string getServer() {
			return null;
		}
		protected override bool reading() {
			password = readString();
			question = readInt();
			answer = readString();
			return true;
		}

	}
}
