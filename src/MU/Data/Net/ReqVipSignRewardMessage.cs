/*
 * Claims a VIP sign reward for one day index. The index is a byte, so it can only hold 0 through
 * 255, and it is sent with writeByte.
 */
namespace MU.Data.Net
{
	public class ReqVipSignRewardMessage : Message
	{
		private byte _signDayIndex;
		
		public ReqVipSignRewardMessage()
		{
		}
		
		public byte signDayIndex{
			get{
				return _signDayIndex;
			}
			set{ 
				_signDayIndex = value;
			}
		}


		protected override bool writing()
		{
			this.writeByte(this.signDayIndex);
			
			return true;
		}
		public override int getId()
		{
			return 735003;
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
			this.signDayIndex=readByte();

			return true;
		}
	}
}
