/*
 * Response with two bytes, firstBlood and then fiveFight, written and read in that order under id
 * 700006.
 */
using MU.Data.Net;

namespace MU.Data.Net
{
    ///<summary>
    ///description: 角斗场领取奖励结果
    ///</summary>
    public class ResFightImageAwardsMessage : Message {
		/// <summary>
		/// These fields have the same names and byte type as the matching fields in
		/// ResFightImagePanelMessage, which sends them between total and leftTimes.
		/// </summary>
		private byte _firstBlood;
		private byte _fiveFight;
		 public ResFightImageAwardsMessage() 
		{
		}
		 

		public byte firstBlood 
		{
			get { return _firstBlood;}
			set { _firstBlood = value; }
		}
	
		public byte fiveFight 
		{
			get { return _fiveFight;}
			set { _fiveFight = value; }
		}
	

		protected override bool writing()
		{
			writeByte(this.firstBlood);
			writeByte(this.fiveFight);
			return true;
		}

		public override int getId() {
				return 700006;
			}

			public string getQueue() {
				return null;
			}

			public string getServer() {
				return null;
			}
			
		protected override bool reading() 
		{
			this.firstBlood = readByte();
			this.fiveFight = readByte();
			return true;
		}

		
	}
}
