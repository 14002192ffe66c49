

/*
 * A request message with a single byte-sized type field, so only values 0 to 255 fit. writing and
 * reading both use the byte form.
 */
namespace MU.Data.Net
{
	/// <summary>
	/// 领取分数奖励
	///变装
	/// </summary>
	public class ReqActivityMagicianCeremondScoreAwardMessage : Message
	{
		private byte _type;
		public ReqActivityMagicianCeremondScoreAwardMessage()
		{
		}

		public byte type
		{
			get { return _type; }
			set { _type = value; }
		}


		/// <summary>
		/// write
		/// </summary>
		protected override bool writing(){
			writeByte(type);
			return true;
		}

		/// <summary>
		/// 消息ID
		/// </summary>
		public override int getId(){
			// This constant is distinct from the other message ids in this document.
			return 700120;
		}
		public string getQueue(){
			return null;
		}
		public string getServer(){
			return null;
		}
		/// <summary>
		/// 读
		/// </summary>
		protected override bool reading(){
			type = readByte();
			return true;
		}
	}
}
