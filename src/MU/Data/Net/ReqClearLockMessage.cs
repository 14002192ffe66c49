/*
 * A request carrying one string, the answer, sent through writeString and read back with
 * readString. It has no other fields, and getId returns the constant 123003.
 */
namespace MU.Data.Net
{
	/// <summary>
	/// 最终清除密码
	/// </summary>
	public class ReqClearLockMessage:Message {
		
		/** 隐私保护答案 */
		private string _answer;
		
		public string answer {
			get {
				return _answer;
			}
			set { 
				this._answer = value;				
			}
		}



		public ReqClearLockMessage() {

		}





		protected override bool writing() {
			writeString(answer);
			return true;

		}

		public override int getId() {
			return 123003;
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
