/*
 * A request of three fields in order: an int compose id, then two byte flags. reading() consumes
 * them in the same order.
 */
using System;

namespace MU.Data.Net
{
	public class ReqGemComposeMessage : Message
	{
		private int _composeId; // Int 合成宝石 ID
		/// <summary>
		/// The flags are bytes, not bools. Their numeric values come from the caller, and nothing
		/// here limits them to 0 or 1.
		/// </summary>
		private byte _isAll; // Byte 是否一键
		private byte _isBuy; // Byte 是否自动购买
		public ReqGemComposeMessage()
		{
		}
		public int composeId
		{
			get
			{
				return _composeId;
			}
			set
			{
				_composeId = value;
			}
		}

		public byte isAll
		{
			get
			{
				return _isAll;
			}
			set
			{
				_isAll = value;
			}
		}

		public byte isBuy
		{
			get
			{
				return _isBuy;
			}
			set
			{
				_isBuy = value;
			}
		}

		protected override bool writing()
		{
			writeInt(composeId);
			writeByte(isAll);
			writeByte(isBuy);
			return true;
		}

		public override int getId() { return 720202; } 

		public string getQueue() { return null; }

		public string getServer() { return null; }

		protected override bool reading()
		{
			composeId = readInt();
			isAll = readByte();
			isBuy = readByte();
			return true;
		}
	}
}
