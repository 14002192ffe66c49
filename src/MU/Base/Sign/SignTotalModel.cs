/*
 * Builds one cumulative sign-in reward entry, marking it obtained once the signed-day count
 * reaches its required number, e.g. 5 signed meets q_num 5.
 */
using MU.Data.Net;
using MU.Data.Config;
using MU.Scence.Battle.Model;
namespace MU.Base.Sign
{
	public class SignTotalModel
	{
		public bool v_bGet;
		public string v_Desc = string.Empty;
		public int v_DayNum;
		public ItemInfo v_Icon;

		public void F_Init(SignInfo Info, CSignTotal Total)
		{
			this.v_DayNum = Total.q_num;
			this.v_Desc = Total.q_desc;
			if (!string.IsNullOrEmpty(Total.q_reward_show))
			{
				this.v_Icon = SignModel.F_ParseItem(Total.q_reward_show);
			}
			this.v_bGet = ((Total.q_num <= Info.signData.Count)? true : false);
		}
	}
}
