/*
 * Holds a drop activity's type byte, global and per-person int limits and a reward string, and
 * moves them to and from the wire through the Bean base's write and read helpers in one fixed
 * field order.
 */
namespace MU.Data.Net
{
	public class DropActivityBean : Bean
	{
		// 活动类型
		private byte _type;
		// 全局限制数量
		private int _globalLimit;
		// 个人限制数量
		private int _personLimit;
		// 奖励内容
		private string _rewards;

		/// <summary>
		/// 活动类型
		/// </summary>
		public byte type
		{
			get
			{
				return this._type;
			}
			set
			{
				this._type = value;
			}
		}

		/// <summary>
		/// 全局限制数量
		/// </summary>
		public int globalLimit
		{
			get
			{
				return this._globalLimit;
			}
			set
			{
				this._globalLimit = value;
			}
		}

		/// <summary>
		/// 个人限制数量
		/// </summary>
		public int personLimit
		{
			get
			{
				return this._personLimit;
			}
			set
			{
				this._personLimit = value;
			}
		}

		/// <summary>
		/// 奖励内容
		/// </summary>
		public string rewards
		{
			get
			{
				return this._rewards;
			}
			set
			{
				this._rewards = value;
			}
		}

		public DropActivityBean()
		{
		}

		protected override bool writing()
		{
			// Fields go out as byte, int, int, string, and reading must consume them in this exact
			// order or every later field would be misread.
			this.writeByte(this.type);
			this.writeInt(this.globalLimit);
			this.writeInt(this.personLimit);
			this.writeString(this.rewards);
			return true;
		}

		protected override bool reading()
		{
			// Mirrors the order in writing and returns true without checking any value read.
			this.type = this.readByte();
			this.globalLimit = this.readInt();
			this.personLimit = this.readInt();
			this.rewards = this.readString();
			return true;
		}
	}
}
