/*
 * Request message carrying a string code and an int type, written string first and then int;
 * reading restores them in the same order.
 */
using MU.Data.Net;
namespace MU.Data.Net
{
	public class ReqGetGiftPackageMessage:Message
	{
		private string _code;
		private int _type;
		public ReqGetGiftPackageMessage()
		{
		}
		
		public string code
		{
			get
			{
				return this._code;
			}
			set
			{
				this._code = value;
			}
		}
		
		public int type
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
		
		protected override bool writing()
		{
			base.writeString(this.code);
			base.writeInt(this.type);
			return true;
		}
		
		/// <summary>
		/// The fixed id 125206 is distinct from every other message id in this set.
		/// </summary>
		public override int getId()
		{
			return 125206;
		}
		
		public string getQueue()
		{
			return null;
		}
		
		public string getServer()
		{
			return null;
		}
		
		protected override bool reading()
		{
			this.code = base.readString();
			this.type = base.readInt();
			return true;
		}
	}
}
