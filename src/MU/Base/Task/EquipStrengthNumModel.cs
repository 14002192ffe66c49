/*
 * Tracks a current count against a needed count; F_Init reads the needed count from the second
 * '_'-separated field.
 */
using MU.Common;


namespace MU.Base.Task
{
	public class EquipStrengthNumModel
	{
		public int v_iNum;
		public int v_iNeedNum = 1;

		public EquipStrengthNumModel() { }

		public void F_Init(string strConfig)
		{
			if (!string.IsNullOrEmpty(strConfig))
			{
				string[] strs = strConfig.Split('_');
				this.v_iNeedNum = int.Parse(strs[1]);
			}
		}
	}
}
