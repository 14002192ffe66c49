/*
 * Tracks progress toward a needed count that comes from the promotion manager's per-stage dragon
 * chip count, not from the config string.
 */
using MU.Common;
using MU.Manager;
using MU.Scence.Battle;


namespace MU.Base.Task
{
	public class LightUpDragonChipModel
	{
		public int v_iNum;
		public int v_iNeedNum = 1;

		public LightUpDragonChipModel() { }

		public void F_Init(string strConfig)
		{
			string[] strs = strConfig.Split('_');
			this.v_iNeedNum = PromotionMgr.GetInstance().V_model.V_OneStageDragonChipCnt;
		}
	}
}
