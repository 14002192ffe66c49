/*
 * Builds the display state of one sign-in calendar day from its config row and the player's sign
 * record, whose entry count is the number of days already signed.
 */
using MU.Data.Net;
using MU.Data.Config;
using MU.Scence.Battle.Model;
namespace MU.Base.Sign
{
	public class SignDayModel
	{
		public int v_DayId = 1;
		public bool v_bSign;
		public bool v_bCanSign;
		public bool v_bFillSign;
		public bool v_VipSign;
		public bool v_VipReward;
		public int v_iVip;
		public int v_iNumber;
		public int v_FillGetMoneyType;
		public int v_FillGetMoneyNum;
		public bool v_bShowDate;
		public ItemInfo v_Icon;

		public void F_Init(SignInfo Info, CSign Total, int FillSignNum, bool bSignedToday)
		{
			string[] q_vip = SignModel.F_SplitQVip(Total.q_vip);
			this.v_iVip = int.Parse(q_vip[0]);
			this.v_iNumber = int.Parse(q_vip[1]) + 1;
			this.v_bShowDate = ((Total.q_date > 0)? true : false);
			if (!string.IsNullOrEmpty(Total.q_reward_show))
			{
				this.v_Icon = SignModel.F_ParseItem(Total.q_reward_show);
			}
			string[] array = Total.q_pay.Split(new char[]
			{
				'_'
			});
			this.v_FillGetMoneyType = int.Parse(array[0]);
			this.v_FillGetMoneyNum = int.Parse(array[1]);
			// The last two digits of q_id give the day, so q_id 203 becomes day 3.
			this.v_DayId = Total.q_id % 100;
			// Days inside the signed record are signed; for VIP days the record value picks the
			// flag: 1 marks VipReward, 2 marks VipSign, 0 neither.
			if (this.v_DayId <= Info.signData.Count)
			{
				this.v_bSign = true;
				if (this.v_iVip > 0)
				{
					if (Info.signData[this.v_DayId - 1] == 0)
					{
						this.v_VipReward = false;
						this.v_VipSign = false;
					}
					else if (Info.signData[this.v_DayId - 1] == 1)
					{
						this.v_VipReward = true;
						this.v_VipSign = false;
					}
					else if (Info.signData[this.v_DayId - 1] == 2)
					{
						this.v_VipReward = false;
						this.v_VipSign = true;
					}
				}
				return;
			}
			// Only days past the signed count reach here; once today is signed the next day may be
			// fill-signed while fill chances remain, otherwise only the next day can be signed,
			// e.g. day 4 when 3 are signed.
			if (bSignedToday)
			{
				this.v_bCanSign = false;
				if (FillSignNum > 0 && this.v_DayId <= Info.signData.Count + 1)
				{
					this.v_bFillSign = true;
				}
				else
				{
					this.v_bFillSign = false;
				}
			}
			else
			{
				this.v_bFillSign = false;
				if (this.v_DayId == Info.signData.Count + 1)
				{
					this.v_bCanSign = true;
				}
				else
				{
					this.v_bCanSign = false;
				}
			}
			this.v_bSign = false;
			this.v_VipReward = false;
			this.v_VipSign = false;
		}
	}
}
