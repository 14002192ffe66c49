namespace MU.Data.Net
{
	/// <summary>
	/// 密码状态改变
	/// </summary>
	public class ResLockStateChangeMessage:Message {
		
		/** 隐私问题编号 */
		private int _question;
		/** 锁状态 true : 开启锁 false : 关闭锁 */
		private bool _enable;
		
		public int question {
			get {
				return _question;
			}
			set { 
				this._question = value;				
			}
		}

		public bool enable {
			get {
				return _enable;
			}
			set { 
				this._enable = value;				
			}
		}



		public ResLockStateChangeMessage() {

		}





		/// <summary>
		/// Written in the order reading() takes it back: the question, then the lock state.
		/// </summary>
		protected override bool writing() {
			writeInt(question);
			writeBool(enable);
			return true;

		}

		public override int getId() {
			return 123201;
		}

		public string getQueue() {
			return null;
		}

		public string getServer() {
			return null;
		}
		/// <summary>
		/// The question number comes first as an int, then the lock flag as a bool. This order must
		/// match the sender.
		/// </summary>
		protected override bool reading() {
			question = readInt();
			enable = readBool();
			return true;
		}

	}
}
